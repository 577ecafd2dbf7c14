/*
 * Adds a list of EntityUserInfo entries to the inherited paging fields.
 */
using System.Collections.Generic;

public class ResponseUserQuery : ResponseQueryBase {

	public List<EntityUserInfo> userList
	{
		get;
		set;
	}
}
