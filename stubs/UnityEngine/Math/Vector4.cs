// Stand-in for UnityEngine.Vector4 (engine not available here): a 4D float vector used as a
// UI vertex's uv0; only the implicit widening from Vector2 and Vector3 is needed.
namespace UnityEngine
{
    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static implicit operator Vector4(Vector2 v)
        {
            Vector4 r;
            r.x = v.x;
            r.y = v.y;
            r.z = 0f;
            r.w = 0f;
            return r;
        }

        public static implicit operator Vector4(Vector3 v)
        {
            Vector4 r;
            r.x = v.x;
            r.y = v.y;
            r.z = v.z;
            r.w = 0f;
            return r;
        }
    }
}
