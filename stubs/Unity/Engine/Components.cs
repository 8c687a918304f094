// Stand-in for Unity's built-in components (the Unity engine is not available here): plain data,
// with no rendering, no audio output and no physics simulation.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public Color backgroundColor;
    }
}
