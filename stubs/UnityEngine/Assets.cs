// Stand-in for the Unity engine's assets: Resources, TextAsset, Texture2D, Sprite, Material, rendering and audio objects (not the real engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
        public long dataSize => data.Length;
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly string[] extensions = { ".txt", ".json", ".bytes", "" };

        static string FindFile(string path)
        {
            var basePath = Path.Combine(EngineLoop.ResFolder, "Resources", path);
            return extensions.Select(e => basePath + e).FirstOrDefault(File.Exists);
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out var hit) && hit) return hit;
            var name = Path.GetFileName(path);
            Object asset = null;
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                var file = FindFile(path);
                if (file != null) asset = new TextAsset(File.ReadAllBytes(file));
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var file = FindFile(path);
                if (file != null)
                {
                    asset = ScriptableObject.CreateInstance(type);
                    JsonConvert.PopulateObject(File.ReadAllText(file), asset, SerializedFields.Settings);
                }
            }
            else if (type == typeof(GameObject))
            {
                // A blank prefab; a placeholder file <path>.prefab ({"components": [type names], "layer": n}) gives it its components and layer.
                var go = new GameObject(name);
                EngineLoop.objects.Remove(go);
                var file = Path.Combine(EngineLoop.ResFolder, "Resources", path + ".prefab");
                if (File.Exists(file))
                {
                    var spec = JsonConvert.DeserializeAnonymousType(File.ReadAllText(file), new { components = new string[0], layer = 0 });
                    go.layer = spec.layer;
                    foreach (string typeName in spec.components)
                    {
                        go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null));
                    }
                }
                asset = go;
            }
            else if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(2, 2) { name = name }, new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type)) asset = (Object)Activator.CreateInstance(type, true);
            if (asset == null) return null;
            asset.name = name;
            cache[(path, type)] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, SerializedFields.Settings);
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, SerializedFields.Settings);
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, SerializedFields.Settings);
        public static string ToJson(object obj, bool prettyPrint = false) => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, SerializedFields.Settings);
    }

    class SerializedFields : DefaultContractResolver
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new SerializedFields(), ObjectCreationHandling = ObjectCreationHandling.Replace };

        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            var members = base.GetSerializableMembers(objectType);
            for (var t = objectType; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsDefined(typeof(SerializeField)) && !members.Contains(f)) members.Add(f);
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var p = base.CreateProperty(member, memberSerialization);
            if (member is FieldInfo f && f.IsDefined(typeof(SerializeField))) { p.Readable = true; p.Writable = true; }
            if (member.DeclaringType == typeof(Object)) p.Ignored = true;
            return p;
        }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, ETC2_RGBA8 = 47, ASTC_6x6 = 50 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public class Texture2D : Texture
    {
        const string BlankPng = "89504e470d0a1a0a0000000d4948445200000001000000010802000000907753de0000000c49444154789c63f8ffff3f0005fe02fe0def46b80000000049454e44ae426082";
        byte[] data;
        public TextureFormat format { get; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; format = textureFormat; }
        public bool LoadImage(byte[] bytes) => LoadImage(bytes, false);
        public bool LoadImage(byte[] bytes, bool markNonReadable)
        {
            if (bytes == null || bytes.Length == 0) return false;
            data = bytes;
            return true;
        }
        public byte[] EncodeToPNG() => data ?? Convert.FromHexString(BlankPng);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public bool Create() => true;
        public void Release() { }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents => size * 0.5f;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture?.name };
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader?.name; }
        public void SetFloat(string name, float value) => props[name] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0f;
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get => material; set => material = value; }
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object => null;
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
