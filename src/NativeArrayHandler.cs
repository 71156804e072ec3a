/*
 * Saves and loads Unity NativeArray values, writing elements one by one through the element type.
 * On load, ReadArray collects the stored items into a list and copies them into a managed array of
 * the element type. Read wraps that array in a new NativeArray, while ReadInto copies it into an
 * existing one through its CopyFrom overload.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;

[UnityEngine.Scripting.Preserve]
public class NativeArrayHandler : CollectionTypeHandler
{
	public NativeArrayHandler(Type type) : base(type){}

	public NativeArrayHandler(Type type, ES3Type elementType) : base(type, elementType){}

	private Array ReadArray(DataReader reader)
	{
		var arr = new List<object>();
		// A false result from ReadCollection ends here with null, before any array is created.
		if(!ReadCollection(reader, arr, elementType))
			return null;

		// Once we've read the array as a list, convert it to an array.
		var array = ReflectionUtility.ArrayCreateInstance(elementType.type, arr.Count);
		int index = 0;
		foreach(var item in arr)
		{
			array.SetValue(item, index);
			index++;
		}
		return array;
	}

	public override object Read(DataReader reader)
	{
		var array = ReadArray(reader);
		// The new NativeArray is allocated with Allocator.Persistent, so its memory stays
		// allocated until it is disposed.
		var nativeArray = ReflectionUtility.CreateInstance(type, array, Unity.Collections.Allocator.Persistent);
		return nativeArray;
	}

	public override void Write(object obj, JsonWriterBase writer, LocalFileStore.ReferenceModes memberReferenceMode)
	{
		if (elementType == null)
			throw new ArgumentNullException("ES3Type argument cannot be null.");

		var enumerableObj = (System.Collections.IEnumerable)obj;

		int index=0;
		foreach(var item in enumerableObj)
		{
			writer.StartWriteCollectionItem(index);
			writer.Write(item, elementType, memberReferenceMode);
			writer.EndWriteCollectionItem(index);

			index++;
		}
	}

	public override object Read<T>(DataReader reader)
	{
		return Read(reader);
	}

	public override void ReadInto<T>(DataReader reader, object obj)
	{
		ReadInto(reader, obj);
	}

	public override void ReadInto(DataReader reader, object obj)
	{
		var array = ReadArray(reader);
		// NativeArray has several CopyFrom overloads. This picks the first one whose first
		// parameter is an array type, so the managed array just read can be passed to it.
		var genericMethod = ReflectionUtility.GetMethods(type, "CopyFrom").Where(m => ReflectionUtility.TypeIsArray(m.GetParameters()[0].ParameterType)).First();
		genericMethod.Invoke(obj, new object[]{array});
	}
}
