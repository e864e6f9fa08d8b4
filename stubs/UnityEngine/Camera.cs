// Stand-in for UnityEngine.Camera: an orthographic camera looking down its forward axis; nothing is
// rendered. The viewport maps the ortho box around the camera to 0..1 (aspect 9:16).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 9f / 16f;

        /// <summary>The scene's camera (the first one found).</summary>
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(0.5f + d.x / (2f * orthographicSize * aspect), 0.5f + d.z / (2f * orthographicSize), d.y);
        }

        internal override string Describe()
        {
            return "[camera at " + transform.position + ", size " + orthographicSize.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + "]";
        }
    }
}
