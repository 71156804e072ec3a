// Stand-in for the Easy Save 3 bases of src's renamed parts (writer, reader, collection type, reflection helpers; not the real library).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// Base of the JSON writer: the public entry points route to the overridable token writers.
public abstract class JsonWriterBase : IDisposable
{
    public ES3Settings settings;
    protected internal int indent;
    protected internal bool encapsulateInBraces;

    protected JsonWriterBase(ES3Settings settings, bool bare, bool encapsulateInBraces)
    {
        this.settings = settings;
        this.encapsulateInBraces = encapsulateInBraces;
    }

    internal abstract void WriteSByte(sbyte value);
    internal abstract void WriteInt16(short value);
    internal abstract void WriteByte(byte value);
    internal abstract void WriteUInt16(ushort value);
    internal abstract void WriteNull();
    internal abstract void WriteBoolean(bool boolean);
    internal abstract void WriteSingle(float f);
    internal abstract void WriteDouble(double d);
    internal abstract void WriteDecimal(decimal d);
    internal abstract void WriteInt64(long num);
    internal abstract void WriteUInt64(ulong num);
    internal abstract void WriteInt32(int num);
    internal abstract void WriteUInt32(uint num);
    internal abstract void WriteEscapedString(string str);
    internal abstract void WriteChar(char c);
    internal abstract void WriteBytes(byte[] bytes);
    internal abstract void WriteObjectEnd();
    internal abstract void WriteArrayItemSeparator(int i);
    internal abstract void WriteSkippedIndex(int i);
    internal abstract void WriteObjectStart();
    internal abstract void WriteObjectItemSeparator(int i);
    internal abstract void WriteEmptyIndex(int i);
    internal abstract void WriteIgnoredIndex(int i);
    internal abstract void WriteColon(int i);
    internal abstract void WriteRawProperty(string name, byte[] bytes);
    public abstract void Dispose();

    internal virtual void WriteArrayStart() => indent++;
    internal virtual void WriteArrayEnd() => indent--;
    internal virtual void WriteObjectStartNamed(string key) => indent++;
    internal virtual void WriteObjectEndWithName(string key) => indent--;
    internal virtual void WriteRootStart() { if (encapsulateInBraces) indent++; }
    internal virtual void WriteObjectEndOptional() { if (encapsulateInBraces) indent--; }
    internal virtual void WritePropertyName(string name) { }
    internal virtual void WritePropertyEnd(string name) { }

    public void StartWriteObject() => WriteObjectStartNamed(null);
    public void EndWriteObject() => WriteObjectEndWithName(null);
    public void StartWriteCollection() => WriteArrayStart();
    public void EndWriteCollection() => WriteArrayEnd();
    public void StartWriteCollectionItem(int index) => WriteArrayItemSeparator(index);
    public void EndWriteCollectionItem(int index) => WriteSkippedIndex(index);

    public void Write(object value, LocalFileStore.ReferenceModes memberReferenceMode) => Write(value, null, memberReferenceMode);

    public void Write(object value, ES3Type type, LocalFileStore.ReferenceModes memberReferenceMode)
    {
        if (value == null) WriteNull();
        else (type ?? ES3TypeMgr.GetOrCreateES3Type(value.GetType())).Write(value, this);
    }

    // Writes any value by its runtime type: primitives, dictionaries, sequences, then public fields and get/set properties.
    internal void WriteValue(object value)
    {
        switch (value)
        {
            case null: WriteNull(); return;
            case string s: WriteEscapedString(s); return;
            case bool b: WriteBoolean(b); return;
            case char c: WriteChar(c); return;
            case sbyte v: WriteSByte(v); return;
            case byte v: WriteByte(v); return;
            case short v: WriteInt16(v); return;
            case ushort v: WriteUInt16(v); return;
            case int v: WriteInt32(v); return;
            case uint v: WriteUInt32(v); return;
            case long v: WriteInt64(v); return;
            case ulong v: WriteUInt64(v); return;
            case float v: WriteSingle(v); return;
            case double v: WriteDouble(v); return;
            case decimal v: WriteDecimal(v); return;
            case Enum e: WriteInt64(Convert.ToInt64(e)); return;
            case byte[] bytes: WriteBytes(bytes); return;
            case IDictionary dict:
            {
                WriteObjectStart();
                int i = 0;
                foreach (DictionaryEntry e in dict)
                {
                    WriteObjectItemSeparator(i);
                    WriteEscapedString(e.Key.ToString());
                    WriteEmptyIndex(i);
                    WriteColon(i);
                    Write(e.Value, settings.memberReferenceMode);
                    WriteIgnoredIndex(i++);
                }
                WriteObjectEnd();
                return;
            }
            case IEnumerable list:
            {
                WriteArrayStart();
                int i = 0;
                foreach (var item in list)
                {
                    StartWriteCollectionItem(i);
                    Write(item, settings.memberReferenceMode);
                    EndWriteCollectionItem(i++);
                }
                WriteArrayEnd();
                return;
            }
        }
        var type = value.GetType();
        StartWriteObject();
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            WriteMember(f.Name, f.GetValue(value));
        foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0) WriteMember(p.Name, p.GetValue(value));
        EndWriteObject();
    }

    void WriteMember(string name, object value)
    {
        WritePropertyName(name);
        Write(value, settings.memberReferenceMode);
        WritePropertyEnd(name);
    }
}

// Reads JSON values: collections are entered with StartReadCollection and walked item by item.
public class DataReader
{
    readonly JToken root;
    readonly List<JArray> arrays = new List<JArray>();
    readonly List<int> indexes = new List<int>();

    public DataReader(JToken root) { this.root = root; }

    JToken Current => arrays.Count == 0 ? root : arrays[arrays.Count - 1][indexes[indexes.Count - 1]];

    // True when the stored collection is null.
    public bool StartReadCollection()
    {
        var t = Current;
        if (t == null || t.Type == JTokenType.Null) return true;
        arrays.Add(t as JArray ?? new JArray(t.Children().Select(c => c is JProperty p ? p.Value : c)));
        indexes.Add(-1);
        return false;
    }

    // False when there is no further item.
    public bool StartReadCollectionItem() => ++indexes[indexes.Count - 1] < arrays[arrays.Count - 1].Count;

    // True when the item just read was the last one.
    public bool EndReadCollectionItem() => indexes[indexes.Count - 1] + 1 >= arrays[arrays.Count - 1].Count;

    public void EndReadCollection()
    {
        arrays.RemoveAt(arrays.Count - 1);
        indexes.RemoveAt(indexes.Count - 1);
    }

    public T Read<T>(ES3Type type) => (T)type.Read<T>(this);

    public void ReadInto<T>(object obj, ES3Type type)
    {
        if (type is CollectionTypeHandler c) c.ReadInto<T>(this, obj);
        else JsonConvert.PopulateObject(Current.ToString(), obj);
    }

    internal object ReadValue(Type type) => Current == null || Current.Type == JTokenType.Null ? null : Current.ToObject(type);
}

public abstract class CollectionTypeHandler : ES3Type
{
    public ES3Type elementType;

    protected CollectionTypeHandler(Type type) : base(type)
    {
        elementType = ES3TypeMgr.GetOrCreateES3Type(type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0]);
    }

    protected CollectionTypeHandler(Type type, ES3Type elementType) : base(type) { this.elementType = elementType; }

    public abstract void Write(object obj, JsonWriterBase writer, LocalFileStore.ReferenceModes memberReferenceMode);
    public abstract object Read(DataReader reader);
    public abstract void ReadInto<T>(DataReader reader, object obj);
    public abstract void ReadInto(DataReader reader, object obj);

    public override void Write(object obj, JsonWriterBase writer) => Write(obj, writer, writer.settings.memberReferenceMode);

    // False when the stored collection is null.
    protected bool ReadCollection(DataReader reader, List<object> collection, ES3Type elementType)
    {
        if (reader.StartReadCollection()) return false;
        while (reader.StartReadCollectionItem())
        {
            collection.Add(reader.Read<object>(elementType));
            if (reader.EndReadCollectionItem()) break;
        }
        reader.EndReadCollection();
        return true;
    }
}

public static class ReflectionUtility
{
    public class ES3ReflectedProperty { }

    public static Type[] GetGenericArguments(Type type) => type.GetGenericArguments();
    public static Type MakeGenericType(Type type, Type genericParam) => type.MakeGenericType(genericParam);
    public static object CreateInstance(Type type) => Activator.CreateInstance(type);
    public static object CreateInstance(Type type, params object[] args) => Activator.CreateInstance(type, args);
    public static Array ArrayCreateInstance(Type type, int length) => Array.CreateInstance(type, length);
    public static IEnumerable<MethodInfo> GetMethods(Type type, string methodName) => type.GetMethods().Where(m => m.Name == methodName);
    public static bool TypeIsArray(Type type) => type.IsArray;
    public static Type[] GetElementTypes(Type type) => type.IsArray ? new[] { type.GetElementType() } : type.GetGenericArguments();
    public static PropertyInfo GetProperty(Type type, string propertyName) => type.GetProperty(propertyName);
}
