// Stand-in for UnityEngine.Bounds (engine not available here): an axis-aligned box of which the
// game only reads the size; no sprite has real bounds here, so it stays zero.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size { get; }
    }
}
