/*
 * Server reply holding one page of rank entries, which MatchDataProvider reads.
 */
using System.Collections.Generic;

public class ResponseAwarkRankQuery : ResponseQueryBase {

	public List<EntityAwardRankItem> rankList
	{
		get;
		set;
	}
}
