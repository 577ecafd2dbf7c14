// Stands in for UnityEngine.SystemLanguage (the languages the game tells apart, plus Unknown).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }
}
