// Stand-in for UnityEngine.Collider (engine not available here): a physics shape the game only
// names; there is no physics, so no trigger messages are ever sent.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
