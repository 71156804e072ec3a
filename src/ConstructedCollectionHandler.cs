/*
 * Serializes and deserializes collection types that are built by passing a list to their
 * constructor. Write walks the object as a non-generic enumerable and writes each element through
 * the handler's element type. Read gathers the stored items into a List of that element type, then
 * constructs the target type from that list. The two ReadInto overloads work differently: they
 * load stored items into the collection's existing elements in place, and they require the stored
 * item count to equal the collection's Count.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[UnityEngine.Scripting.Preserve]
public class ConstructedCollectionHandler : CollectionTypeHandler
{
	public ConstructedCollectionHandler(Type type) : base(type){}

	public override void Write(object obj, JsonWriterBase writer, LocalFileStore.ReferenceModes memberReferenceMode)
	{
		var list = (System.Collections.ICollection)obj;

		if (elementType == null)
			throw new ArgumentNullException("ES3Type argument cannot be null.");

		int index = 0;
		foreach(var item in (System.Collections.IEnumerable)list)
		{
			// Each element is wrapped in start and end item markers that carry its zero-based
			// position.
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
		if(reader.StartReadCollection())
			throw new NullReferenceException("The Collection we are trying to load is stored as null, which is not allowed when using ReadInto methods.");

		var index = 0;
		var collection = (System.Collections.ICollection)obj;
		foreach(var item in collection)
		{
			index++;

			if(!reader.StartReadCollectionItem())
				break;
			reader.ReadInto<T>(item, elementType);

			if(reader.EndReadCollectionItem())
				break;

			// Take a collection with 3 elements. With 4 stored items, EndReadCollectionItem
			// returns false when index is 3, so this throws. With exactly 3 stored items, the loop
			// breaks on the third item before it reaches this check.
			if(index == collection.Count)
				throw new IndexOutOfRangeException("The collection we are loading is longer than the collection provided as a parameter.");
		}
		// This is reached when the stored items run out first: 2 stored items loaded into 3
		// elements leave index at 2.
		if(index != collection.Count)
			throw new IndexOutOfRangeException("The collection we are loading is shorter than the collection provided as a parameter.");

		reader.EndReadCollection();
	}

	public override object Read(DataReader reader)
	{
		// A List typed to the element type is built first, and the filled list is passed to the
		// target type's constructor at the end.
		var list = (System.Collections.IList)ReflectionUtility.CreateInstance(ReflectionUtility.MakeGenericType(typeof(List<>), elementType.type));

		if(reader.StartReadCollection())
			return null;

		do{
			if(!reader.StartReadCollectionItem())
				break;

			list.Add(reader.Read<object>(elementType));
		} while(!reader.EndReadCollectionItem());

		reader.EndReadCollection();
		return ReflectionUtility.CreateInstance(type, list);
	}

	public override void ReadInto(DataReader reader, object obj)
	{
		if(reader.StartReadCollection())
			throw new NullReferenceException("The Collection we are trying to load is stored as null, which is not allowed when using ReadInto methods.");

		var index = 0;
		var collection = (System.Collections.ICollection)obj;
		foreach(var item in collection)
		{
			index++;

			if(!reader.StartReadCollectionItem())
				break;
			reader.ReadInto<object>(item, elementType);

			if(reader.EndReadCollectionItem())
				break;

			// This is the same length check as the generic overload, but each item is read with
			// object as the type argument.
			if(index == collection.Count)
				throw new IndexOutOfRangeException("The collection we are loading is longer than the collection provided as a parameter.");
		}
		if(index != collection.Count)
			throw new IndexOutOfRangeException("The collection we are loading is shorter than the collection provided as a parameter.");

		reader.EndReadCollection();
	}
}
