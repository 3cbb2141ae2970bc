// Stand-in for Unity's assets and their loading: Resources (files under Assets/Game/Resources,
// found by path without extension, case-insensitive), TextAsset, Texture2D (its size read from the
// PNG header), Sprite, AudioClip, an AudioSource that records what it played, Material, Renderer and
// WWW (file:// and http:// addresses).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string root = Path.Combine(AppContext.BaseDirectory, "Assets", "Game", "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        static string Key(string file)
        {
            var rel = Path.GetRelativePath(root, file).Replace('\\', '/');
            return rel.Substring(0, rel.Length - Path.GetExtension(rel).Length).ToLowerInvariant();
        }

        static IEnumerable<string> Files()
        {
            return Directory.Exists(root) ? Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories) : new string[0];
        }

        static Object Make(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string n = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            // Only .txt files load as TextAsset, .png files as Sprite and .wav files as an
            // AudioClip with no sound data. Anything else comes back null here, unlike Unity,
            // which also loads .json or .bytes files as TextAsset, .mp3 or .ogg files as
            // AudioClip, and a .png as a Texture2D.
            if (ext == ".txt" && type.IsAssignableFrom(typeof(TextAsset)))
                asset = new TextAsset(File.ReadAllText(file));
            else if (ext == ".png" && type.IsAssignableFrom(typeof(Sprite)))
            {
                var tex = Texture2D.FromBytes(File.ReadAllBytes(file));
                asset = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (ext == ".wav" && type.IsAssignableFrom(typeof(AudioClip)))
                asset = new AudioClip();
            if (asset == null) return null;
            asset.name = n;
            return asset;
        }

        static Object Get(string file, Type type)
        {
            string key = Key(file) + ":" + type.Name;
            if (!cache.TryGetValue(key, out var asset)) cache[key] = asset = Make(file, type);
            return asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path.Replace('\\', '/').ToLowerInvariant();
            return Files().Where(f => Key(f) == key).Select(f => Get(f, systemTypeInstance)).FirstOrDefault(a => a != null);
        }

        public static T Load<T>(string path) where T : Object { return (T) Load(path, typeof(T)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string prefix = path.Replace('\\', '/').TrimEnd('/').ToLowerInvariant() + "/";
            return Files().Where(f => Key(f).StartsWith(prefix)).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Get(f, typeof(T))).OfType<T>().ToArray();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Takes the size from a PNG's IHDR header (big-endian width and height after the signature).</summary>
        public static Texture2D FromBytes(byte[] data)
        {
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return new Texture2D(8, 8);
            int w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            int h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return new Texture2D(w, h);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>In pixels, as in Unity.</summary>
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y), name = texture.name };
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>The names of the clips played, in order (no device plays them).</summary>
        public readonly List<string> Played = new List<string>();

        public void Play()
        {
            if (clip == null) return;
            Played.Add(clip.name);
        }

        public void PlayOneShot(AudioClip one)
        {
            if (one != null) Played.Add(one.name);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal Renderer owner;
        public Material(string name) { this.name = name; }
        public Material(Material source) : this(source.name) { foreach (var c in source.colors) colors[c.Key] = c.Value; }
        public Color GetColor(string property) { return colors.TryGetValue(property, out var c) ? c : Color.white; }
        public void SetColor(string property, Color c) { colors[property] = c; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material m_material;

        /// <summary>As in Unity, reading it gives this renderer its own copy of the material it was given.</summary>
        public Material material
        {
            get
            {
                if (m_material != null && !ReferenceEquals(m_material.owner, this)) m_material = new Material(m_material) { owner = this };
                return m_material;
            }
            set { m_material = value; }
        }
    }

    /// <summary>Downloads file:// and http:// addresses in the background; a coroutine may yield it.</summary>
    public class WWW : YieldInstruction
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> load;

        public WWW(string url)
        {
            var uri = new Uri(url);
            load = uri.IsFile ? Task.Run(() => File.ReadAllBytes(uri.LocalPath)) : http.GetByteArrayAsync(uri);
        }

        public bool isDone { get { return load.IsCompleted; } }
        /// <summary>A failed download has no image data, which reads as Unity's 8x8 placeholder.</summary>
        public Texture2D texture { get { return Texture2D.FromBytes(load.IsCompletedSuccessfully ? load.Result : new byte[0]); } }

        /// <summary>Nothing native is held here once the download has ended.</summary>
        public void Dispose() { }
    }
}
