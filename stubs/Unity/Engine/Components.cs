// Stand-in for Unity's built-in components (the Unity engine is not available here): plain data,
// with no rendering, no audio output and no physics simulation. A trigger is a call of the
// component's OnTriggerEnter (see EngineLoop.SendToAll / GameObject.SendMessage).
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

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        /// <summary>With no camera the point is already in screen space, as for an overlay canvas.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool m_playing;

        public bool isPlaying { get { return m_playing; } }
        public void Play() { m_playing = clip != null; }
        public void Stop() { m_playing = false; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material m_material;

        public Material material
        {
            get { return m_material ?? (m_material = new Material()); }
            set { m_material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum KeyCode { None, Space, Escape, Return, UpArrow, DownArrow, LeftArrow, RightArrow }

    /// <summary>No input device: no key is down and no finger touches the screen.</summary>
    public static class Input
    {
        public static int touchCount { get { return 0; } }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    /// <summary>The Unity asset bundle format cannot be read here: no bundle loads.</summary>
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path) { return null; }
        public static AssetBundle LoadFromMemory(byte[] binary) { return null; }
        public Object LoadAsset(string name) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
    }

    /// <summary>Android's Java bridge; there is no Java VM here.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            throw new System.PlatformNotSupportedException("No Android Java VM");
        }
        public T Call<T>(string methodName, params object[] args) { throw new System.PlatformNotSupportedException("No Android Java VM"); }
        public T GetStatic<T>(string fieldName) { throw new System.PlatformNotSupportedException("No Android Java VM"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
