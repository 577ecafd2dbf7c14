/*
 * Adds a list of EntityRecord entries to the inherited paging fields.
 */
using System.Collections.Generic;

public class ResponseRecordQuery : ResponseQueryBase {	

	/// <summary>
	/// recordList
	/// </summary>
	public List<EntityRecord> recordList
	{
		get;
		set;
	}
}
