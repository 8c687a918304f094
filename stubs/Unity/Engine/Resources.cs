// Stand-in for UnityEngine.Resources and the asset types (the Unity engine is not available here).
// TextAssets are the files under the output's Resources/ folder (any extension); art and audio are
// blank placeholders (the game's art is not here); GameObject prefabs exist only when a test
// registers one with Resources.Register, as the project itself holds no prefabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>
        /// Stand-in only: registers an asset under a Resources path. A GameObject leaves the world and
        /// its parent and becomes a prefab: it gets no messages, is not found, and Instantiate clones
        /// it. Build it under an inactive object when its components must not wake before that.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                EngineLoop.MakeAsset(go);
                go.transform.SetParentRaw(null);
            }
            sAssets[path] = asset;
        }

        /// <summary>Stand-in only: forgets every registered asset.</summary>
        public static void ClearRegistered() { sAssets.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (sAssets.TryGetValue(path, out var registered))
                return systemTypeInstance.IsInstanceOfType(registered) ? registered : null;
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
            {
                string file = FindFile(path);
                if (file != null)
                {
                    var text = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                    sAssets[path] = text;
                    return text;
                }
                return null;
            }
            if (typeof(Sprite) == systemTypeInstance || typeof(Texture).IsAssignableFrom(systemTypeInstance)
                || typeof(AudioClip) == systemTypeInstance || typeof(Material) == systemTypeInstance)
            {
                var blank = (Object)Activator.CreateInstance(systemTypeInstance == typeof(Texture) ? typeof(Texture2D) : systemTypeInstance, true);
                blank.name = Path.GetFileName(path);
                sAssets[path] = blank;
                return blank;
            }
            return null;
        }

        static string FindFile(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path) && !f.EndsWith(".meta")) return f;
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
    }

    /// <summary>Blank art: a texture of the screen's size with no pixels.</summary>
    public class Texture : Object
    {
        public virtual int width { get { return 64; } set { } }
        public virtual int height { get { return 64; } set { } }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { }
        public static Texture2D whiteTexture { get { return new Texture2D(); } }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get { return new Texture2D(); } }
        public Rect rect { get { return new Rect(0, 0, 64, 64); } }
    }

    public class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; }
    }

    public static class GUI
    {
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
