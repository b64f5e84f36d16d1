// Stand-in for UnityEngine.Rect (engine not available here): an x/y/width/height area that is
// only passed on (to Texture2D.ReadPixels), so it just keeps its values.
namespace UnityEngine
{
    public struct Rect
    {
        private float x;
        private float y;
        private float width;
        private float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
