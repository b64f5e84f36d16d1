// Stand-in for UnityEngine.Bounds (engine not available here): an axis-aligned box of which the
// game only reads the size; the centre is accepted by the constructor and not kept.
namespace UnityEngine
{
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.size = size;
        }

        public Vector3 size { get; }
    }
}
