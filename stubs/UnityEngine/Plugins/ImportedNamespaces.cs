// Stand-in for namespaces that the game imports with `using` but takes nothing from (DOTween,
// Anti-Cheat Toolkit and a few engine namespaces). An assembly only exports a namespace that has a
// type in it, so each gets one empty public placeholder type; nothing uses these types.
namespace DG.Tweening
{
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace UnityEngine.Events
{
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace UnityEngine.Rendering
{
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace UnityEngine.Serialization
{
    public static class ImportedNamespacePlaceholder
    {
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public static class ImportedNamespacePlaceholder
    {
    }
}
