// Stand-in for UnityEngine.SystemLanguage (engine not available here): the languages the game
// names plus a few ordinary ones.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        German,
        Japanese,
        Korean,
        Spanish,
        Unknown
    }
}
