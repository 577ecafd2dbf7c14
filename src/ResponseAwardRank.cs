/*
 * Server reply carrying a nullable curDate and a list of award-rank matches.
 */
using System.Collections.Generic;

public class ResponseAwardRank : ResponseQueryBase {

	public long? curDate
	{
		get;
		set;
	}

	public List<EntityAwardRank> matchList
	{
		get;
		set;
	}
}
