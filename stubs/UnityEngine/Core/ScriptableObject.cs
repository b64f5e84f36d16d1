// Stand-in for UnityEngine.ScriptableObject (engine not available here): base of the game's data
// sheets; an asset with no lifecycle. The host creates instances and registers them as needed.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
