// 奖励赛AI的角色信息
public class RoleInfoMatch
{
    private string mName;

    public void SetName(string name)
    {
        mName = name;
    }

    public string Name
    {
        get { return mName; }
    }
}
