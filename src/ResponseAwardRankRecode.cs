/*
 * Server reply holding a record path string and a list of award results.
 */
using System.Collections.Generic;

public class ResponseAwardRankRecode : ResponseQueryBase
{
    public string recordPath
    {
        get;
        set;
    }

    public List<EntityAwardRankResult> awardList
    {
        get;
        set;
    }
}
