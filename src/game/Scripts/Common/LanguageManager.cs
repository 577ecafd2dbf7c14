/// <summary>
/// Gives the LANGUAGE_TYPE codes enum names, each member equal to its integer code.
/// </summary>
public class LanguageManager
{
    public enum Language
    {
        ENGLISH = LANGUAGE_TYPE.ENGLISH,
        CHINESE = LANGUAGE_TYPE.CHINESE_SIMPLIFIED,
    }
}
