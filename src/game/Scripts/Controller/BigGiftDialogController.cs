/// <summary>
/// 超值大礼包对话框（同礼包对话框，另一种布局）
/// </summary>
public class BigGiftDialogController : GiftDialogController
{
}
