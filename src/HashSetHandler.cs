/*
 * Saves and loads set types. Their elements are written in enumeration order, and on load the set
 * is rebuilt from a List of its first generic argument. ReadInto always throws, so loading into an
 * existing set is not possible.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[UnityEngine.Scripting.Preserve]
public class HashSetHandler : CollectionTypeHandler
{
	public HashSetHandler(Type type) : base(type){}

	public override void Write(object obj, JsonWriterBase writer, LocalFileStore.ReferenceModes memberReferenceMode)
	{
		// A null set is written as a single null value with no item markers.
		if(obj == null)
		{
			writer.WriteNull();
			return;
		}
		var list = (System.Collections.IEnumerable)obj;

		if (elementType == null)
			throw new ArgumentNullException("ES3Type argument cannot be null.");

		int index = 0;
		foreach(var item in list)
		{
			writer.StartWriteCollectionItem(index);
			writer.Write(item, elementType, memberReferenceMode);
			writer.EndWriteCollectionItem(index);

			index++;
		}
	}

	public override object Read<T>(DataReader reader)
	{
		object value = Read(reader);
		if(value == null)
			return default(T);
		else
			return (T)value;
	}

	public override object Read(DataReader reader)
	{
		var genArgs = ReflectionUtility.GetGenericArguments(type);
		var item = ReflectionUtility.MakeGenericType(typeof(List<>), genArgs[0]);
		System.Object instance = ReflectionUtility.CreateInstance(item);
		System.Collections.IList list = (System.Collections.IList)instance;

		// For a stored null the loop is skipped, but the set is still constructed, from the empty
		// list.
		if(!reader.StartReadCollection())
		{
			do
			{
				if(!reader.StartReadCollectionItem())
					break;

				list.Add(reader.Read<object>(elementType));
			}
			while(!reader.EndReadCollectionItem());

			reader.EndReadCollection();
		}
		// The list is passed to the set type's constructor, which fills the new set from it.
		return ReflectionUtility.CreateInstance(type, list);
	}

	public override void ReadInto<T>(DataReader reader, object obj)
	{
		ReadInto(reader, obj);
	}

	public override void ReadInto(DataReader reader, object obj)
	{
		throw new NotImplementedException("Cannot use LoadInto/ReadInto with HashSet because HashSets do not maintain the order of elements");
	}
}
