/*
 * Saves and loads tuple values as a fixed-length collection with one item per tuple component. The
 * constructor resolves a handler for each component type and flags the tuple as unsupported if any
 * lookup returns null. Write reads the components through their Item1, Item2 and following
 * properties. Read rebuilds the tuple by calling the constructor whose parameter types match the
 * component types.
 */
using System;
using UnityEngine;

[UnityEngine.Scripting.Preserve]
public class TupleHandler : ES3Type
{
	public ES3Type[] es3Types;
	public Type[] types;
	protected ReflectionUtility.ES3ReflectedProperty memberGetter;
	protected ReflectionUtility.ES3ReflectedProperty memberSetter;

	public TupleHandler(Type type) : base(type)
	{
		types = ReflectionUtility.GetElementTypes(type);
		es3Types = new ES3Type[types.Length];
		for(int i=0; i<types.Length; i++)
		{
			es3Types[i] = ES3TypeMgr.GetOrCreateES3Type(types[i], false);
			if(es3Types[i] == null)
				isUnsupported = true;
		}
		isTuple = true;
	}

	public override void Write(object obj, JsonWriterBase writer)
	{
		Write(obj, writer, writer.settings.memberReferenceMode);
	}

	public override object Read<T>(DataReader reader)
	{
		object[] elements = new object[types.Length];
            if (reader.StartReadCollection())
			return null;

		for(int i=0; i<types.Length; i++)
		{
			// Items are read strictly in component order, matching the order Write uses.
			reader.StartReadCollectionItem();
			elements[i] = reader.Read<object>(es3Types[i]);
			reader.EndReadCollectionItem();
		}
            reader.EndReadCollection();
		return type.GetConstructor(types).Invoke(elements);
	}


	public void Write(object obj, JsonWriterBase writer, LocalFileStore.ReferenceModes memberReferenceMode)
	{
		if(obj == null)
		{
			writer.WriteNull();
			return;
		}
		writer.StartWriteCollection();

		for(int i=0; i<es3Types.Length; i++)
		{
			// Component i is read from the property named Item(i+1), so index 0 maps to Item1.
			var val = ReflectionUtility.GetProperty(type, "Item" + (i+1).ToString()).GetValue(obj);
			writer.StartWriteCollectionItem(i);
			writer.Write(val, es3Types[i], memberReferenceMode);
			writer.EndWriteCollectionItem(i);
		}
		writer.EndWriteCollection();
	}
}
