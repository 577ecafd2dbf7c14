/// <summary>
/// 计价方式
/// </summary>
public class PharseType
{
    public enum enumPharseType
    {
        virtual_rmb_pharse = 0,
        coin_pharse = 1,
    }
}
