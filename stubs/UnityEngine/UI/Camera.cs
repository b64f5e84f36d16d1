// Stand-in for UnityEngine.Camera (engine not available here): renders nothing. Screen and world
// points are related by a fixed orthographic view centred on the camera (10 world units tall).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private const float ViewHeight = 10f;

        private RenderTexture m_TargetTexture;

        // The first active and enabled camera in the scene, in hierarchy order (there are no tags
        // here), or null.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EnginePlayer.AllSceneObjects())
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.isActiveAndEnabled)
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        public void Render()
        {
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float scale = Screen.height / ViewHeight;
            return new Vector3((position.x - eye.x) * scale + Screen.width / 2f, (position.y - eye.y) * scale + Screen.height / 2f, position.z - eye.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            float scale = Screen.height / ViewHeight;
            return new Vector3((position.x - Screen.width / 2f) / scale + eye.x, (position.y - Screen.height / 2f) / scale + eye.y, position.z + eye.z);
        }
    }
}
