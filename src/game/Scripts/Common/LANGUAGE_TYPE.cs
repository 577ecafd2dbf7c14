/// <summary>
/// Integer language codes that i18n returns and LanguageManager.Language mirrors.
/// </summary>
public class LANGUAGE_TYPE
{
    public const int ENGLISH = 0;
    public const int CHINESE_SIMPLIFIED = 1;
}
