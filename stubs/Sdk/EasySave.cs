// Stand-in for Easy Save 3 (ES3Settings/Stream/IO/Type/TypeMgr/Reflection and its key-value store LocalFileStore; not the real library): JSON files in Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public enum ES3FileMode { Read, Write, Append }

public class ES3Settings
{
    public string path = "SaveFile.es3";
    public Encoding encoding = Encoding.UTF8;
    public bool prettyPrint = true;
    public LocalFileStore.ReferenceModes memberReferenceMode = LocalFileStore.ReferenceModes.ByRef;

    public ES3Settings() { }
    public ES3Settings(string path) { if (path != null) this.path = path; }
    public ES3Settings(string path, ES3Settings settings) : this(path)
    {
        if (settings == null) return;
        encoding = settings.encoding;
        prettyPrint = settings.prettyPrint;
        memberReferenceMode = settings.memberReferenceMode;
    }

    public string FullPath => Path.IsPathRooted(path) ? path : Path.Combine(Application.persistentDataPath, path);
}

public static class ES3Stream
{
    // Writing goes to a ".tmp" file that ES3IO.CommitBackup moves over the real one.
    public static Stream CreateStream(ES3Settings settings, ES3FileMode fileMode)
    {
        string path = settings.FullPath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        switch (fileMode)
        {
            case ES3FileMode.Read: return File.OpenRead(path);
            case ES3FileMode.Append: return new FileStream(path, FileMode.Append);
            default: return File.Create(path + ES3IO.temporaryFileSuffix);
        }
    }
}

public static class ES3IO
{
    public const string temporaryFileSuffix = ".tmp";

    public static void CommitBackup(ES3Settings settings)
    {
        string tmp = settings.FullPath + temporaryFileSuffix;
        if (File.Exists(tmp)) File.Move(tmp, settings.FullPath, true);
    }
}

public static class ES3Reflection
{
    public static bool IsPrimitive(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
}

// The plain type writes any value through the writer's generic JSON path and reads it with Json.NET.
public class ES3Type
{
    public Type type;
    public bool isUnsupported, isTuple;

    public ES3Type(Type type) { this.type = type; }

    public virtual void Write(object obj, JsonWriterBase writer) => writer.WriteValue(obj);
    public virtual object Read<T>(DataReader reader) => reader.ReadValue(type);
}

public static class ES3TypeMgr
{
    static readonly Dictionary<Type, ES3Type> types = new Dictionary<Type, ES3Type>();

    public static ES3Type GetOrCreateES3Type(Type type, bool throwException = true)
    {
        if (!types.TryGetValue(type, out var t)) types[type] = t = new ES3Type(type);
        return t;
    }
}

// The store keeps one JSON object per file: key -> { "__type": type name, "value": value }.
public static class LocalFileStore
{
    public enum ReferenceModes { ByRef, ByValue, ByRefAndValue }

    static JObject ReadFile(ES3Settings s) => File.Exists(s.FullPath) ? JObject.Parse(File.ReadAllText(s.FullPath, s.encoding)) : new JObject();

    static void WriteFile(ES3Settings s, JObject root)
    {
        using (var w = new StreamWriter(ES3Stream.CreateStream(s, ES3FileMode.Write), s.encoding))
            w.Write(root.ToString(s.prettyPrint ? Formatting.Indented : Formatting.None));
        ES3IO.CommitBackup(s);
    }

    static JToken Entry(string key) => ReadFile(new ES3Settings())[key] ?? throw new KeyNotFoundException("Key \"" + key + "\" was not found in the save file.");

    public static void Save(string key, object value)
    {
        var s = new ES3Settings();
        var root = ReadFile(s);
        root[key] = new JObject { ["__type"] = value?.GetType().AssemblyQualifiedName, ["value"] = value == null ? JValue.CreateNull() : JToken.FromObject(value) };
        WriteFile(s, root);
    }

    public static object Load(string key)
    {
        var e = Entry(key);
        var t = e["__type"].Type == JTokenType.Null ? null : Type.GetType((string)e["__type"]);
        return t == null ? null : e["value"].ToObject(t);
    }

    public static T Load<T>(string key) => typeof(T) == typeof(object) ? (T)Load(key) : Entry(key)["value"].ToObject<T>();

    public static bool KeyExists(string key) => ReadFile(new ES3Settings()).ContainsKey(key);

    public static void DeleteKey(string key)
    {
        var s = new ES3Settings();
        var root = ReadFile(s);
        if (root.Remove(key)) WriteFile(s, root);
    }

    public static string[] GetKeys() => ReadFile(new ES3Settings()).Properties().Select(p => p.Name).ToArray();
    public static bool FileExists() => FileExists(new ES3Settings());
    public static bool FileExists(ES3Settings settings) => File.Exists(settings.FullPath);
    public static void DeleteFile() => File.Delete(new ES3Settings().FullPath);

    public static byte[] Serialize(object value, ES3Type type, ES3Settings settings)
        => (settings ?? new ES3Settings()).encoding.GetBytes(JsonConvert.SerializeObject(value));

    public static object Deserialize(ES3Type type, byte[] bytes, ES3Settings settings)
        => type.Read<object>(new DataReader(JToken.Parse((settings ?? new ES3Settings()).encoding.GetString(bytes))));
}
