// Stand-in for Unity's Camera - not the real engine. Nothing is drawn: a screen point maps to the
// world orthographic-style, 0.01 world units per pixel around the camera's position.
namespace UnityEngine
{
    public enum TransparencySortMode { Orthographic = 2 }

    public class Camera : Behaviour
    {
        const float UnitsPerPixel = 0.01f;
        internal static readonly System.Collections.Generic.List<Camera> all = new System.Collections.Generic.List<Camera>();
        float? aspectField;
        Vector3? lastPosition;

        public Camera() { all.Add(this); }

        // World-space speed of the camera over the last frame.
        public Vector3 velocity { get; private set; }

        public bool hdr { get; set; }
        public RenderTexture targetTexture { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        // The screen's aspect unless set.
        public float aspect { get { return aspectField ?? (float)Screen.width / Screen.height; } set { aspectField = value; } }

        // The first enabled camera tagged "MainCamera" on an active object.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.gameObjects)
                {
                    if (go.destroyed || go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (!(c is null) && c.enabled) return c;
                }
                return null;
            }
        }

        internal static void EndFrame(float dt)
        {
            all.RemoveAll(c => c.destroyed);
            foreach (Camera c in all)
            {
                if (c.go is null) continue;
                Vector3 p = c.transform.position;
                c.velocity = c.lastPosition.HasValue && dt > 0f ? (p - c.lastPosition.Value) / dt : Vector3.zero;
                c.lastPosition = p;
            }
        }

        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f)), transform.forward); }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            return t.position + t.right * ((position.x - Screen.width / 2f) * UnitsPerPixel)
                + t.up * ((position.y - Screen.height / 2f) * UnitsPerPixel) + t.forward * position.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 d = position - t.position;
            return new Vector3(Vector3.Dot(d, t.right) / UnitsPerPixel + Screen.width / 2f,
                Vector3.Dot(d, t.up) / UnitsPerPixel + Screen.height / 2f, Vector3.Dot(d, t.forward));
        }
    }
}
