// Stands in for UnityEngine.SystemLanguage (the languages the game tells apart).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10,
        ChineseSimplified = 40,
    }
}
