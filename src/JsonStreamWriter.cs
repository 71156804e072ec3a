/*
 * Writes JSON text to a stream through a StreamWriter by implementing the JsonWriterBase write
 * hooks: numbers and booleans as literals, strings escaped and quoted, byte arrays as Base64.
 * Commas between properties come from a single isFirstMember flag, which each object start sets
 * and each object end clears; array and dictionary separators come from the item index instead.
 * With settings.prettyPrint, a newline and one tab per indent level are added. The root brace is
 * written during construction and is closed by WriteObjectEndOptional when encapsulateInBraces is
 * set.
 */
using System;
using System.Globalization;
using System.IO;

/// <summary>
/// Wrapper for StreamWriter that has JSON specific methods.
/// </summary>
internal class JsonStreamWriter : JsonWriterBase
{
	/// <summary>
	/// Dispose disposes this writer, and by StreamWriter's default that also flushes and closes the
	/// underlying stream.
	/// </summary>
	internal StreamWriter writer;
	bool isFirstMember = true; // Hack to make writing keys for dictionaries easier.


	/// <summary>
	/// The public constructor passes bare and encapsulateInBraces as true, so the output opens with
	/// '{' as soon as the writer is built.
	/// </summary>
	public JsonStreamWriter(Stream stream, ES3Settings settings) : this(stream, settings, true, true) { }

	/// <param name="encapsulateInBraces">True if we should encapsulate the written properties in curly braces.</param>
	internal JsonStreamWriter(Stream stream, ES3Settings settings, bool bare, bool encapsulateInBraces) : base(settings, bare, encapsulateInBraces)
	{
		// StreamWriter(stream) writes UTF-8 without a byte-order mark by default.
		this.writer = new StreamWriter(stream);

		// This must come after writer is assigned, because WriteRootStart writes through it.
		WriteRootStart();
	}

	/// <summary>
	/// Does nothing unless prettyPrint is set; with indent at 2 it writes a newline and then two
	/// tab characters.
	/// </summary>
	public void WriteNewlineAndTabs()
	{
		if(settings.prettyPrint)
        {
			writer.Write(Environment.NewLine);
			for(int i = 0; i < indent; i++)
				writer.Write('\t');
		}
	}

	/// <summary>
	/// The first property after an object opens gets no comma, and each later one gets ',' before
	/// its newline; for members a then b, only b is preceded by a comma.
	/// </summary>
	void WriteCommaSeparator()
	{
		if (!isFirstMember)
			writer.Write(',');
		else
			isFirstMember = false;
		WriteNewlineAndTabs();
	}



	// Super-simples.
	internal override void WriteSByte(sbyte value) => writer.Write(Convert.ToInt32(value));
	/// <summary>
	/// Narrow integer types are widened to int so they print as plain decimal digits; for example,
	/// sbyte -5 writes -5.
	/// </summary>
	internal override void WriteInt16(short value) => writer.Write(Convert.ToInt32(value));
	internal override void WriteByte(byte value) => writer.Write(Convert.ToInt32(value));
	internal override void WriteUInt16(ushort value) => writer.Write(Convert.ToInt32(value));

	// Primitives.
	internal override void WriteNull() => writer.Write("null");
	internal override void WriteBoolean(bool boolean) => writer.Write(boolean ? "true" : "false");

	// Explicitly Formatted
	internal override void WriteSingle(float f) => writer.Write(f.ToString("R", CultureInfo.InvariantCulture));
	internal override void WriteDouble(double d) => writer.Write(d.ToString("R", CultureInfo.InvariantCulture));
	internal override void WriteDecimal(decimal d) => writer.Write(d.ToString(CultureInfo.InvariantCulture));

	// Fully custom functions
	internal override void WriteInt64(long num) => writer.Write(num);
	internal override void WriteUInt64(ulong num) => writer.Write(num);
	internal override void WriteInt32(int num) => writer.Write(num);
	internal override void WriteUInt32(uint num) => writer.Write(num);
	/// <summary>
	/// Wraps the text in double quotes and puts a backslash before quotes, slashes, backslashes and
	/// curly quotes. CR, LF, tab, backspace and form feed are spelled as letter escapes. For
	/// example, a/b becomes "a\/b".
	/// </summary>
	internal override void WriteEscapedString(string str)
	{
		writer.Write("\"");

		for (int i = 0; i < str.Length; i++)
		{
			char ch = str[i];
			switch(ch)
			{
				case '\r': writer.Write("\\r"); break;
				case '\n': writer.Write("\\n"); break;
				case '\t': writer.Write("\\t"); break;
				case '"':
				case '/':
				case '\\':
                case '“':
                case '”':
					writer.Write('\\');
					writer.Write(ch);
					break;
				case '\b': writer.Write("\\b"); break;
				case '\f': writer.Write("\\f"); break;
				// Any other character is written as it is.
				default: writer.Write(ch); break;
			}
		}

		writer.Write("\"");
	}
	internal override void WriteChar(char c) => WriteEscapedString(c.ToString());
	/// <summary>
	/// Byte arrays become a Base64 string; for example, bytes 1, 2, 3 write "AQID".
	/// </summary>
	internal override void WriteBytes(byte[] bytes) => WriteEscapedString(Convert.ToBase64String(bytes));


	// Collections
	internal override void WriteObjectEnd() => WriteObjectEndWithName(null);
	/// <summary>
	/// The separator depends only on the index: item 0 gets none, and each later item gets a bare
	/// ',' with no newline.
	/// </summary>
	internal override void WriteArrayItemSeparator(int i)
	{
		if(i != 0) writer.Write(',');
	}
	internal override void WriteArrayStart()
	{
		base.WriteArrayStart();
		writer.Write('[');
		WriteNewlineAndTabs();
	}
	/// <summary>
	/// Skipped, empty and ignored indices write nothing in this writer.
	/// </summary>
	internal override void WriteSkippedIndex(int i) { }
	internal override void WriteArrayEnd()
	{
		base.WriteArrayEnd();
		WriteNewlineAndTabs();
		writer.Write(']');
	}

	// Dictionaries
	internal override void WriteObjectStart() => WriteObjectStartNamed(null);
	internal override void WriteObjectItemSeparator(int i)
	{
		if(i != 0)
			writer.Write(',');
	}
	internal override void WriteEmptyIndex(int i) { }
	internal override void WriteIgnoredIndex(int i) { }
	/// <summary>
	/// The comma and newline come first, through WriteCommaSeparator, then the key and ':'. With
	/// prettyPrint the key is followed by a space, a colon and a space.
	/// </summary>
	internal override void WritePropertyName(string a_key)
	{
		base.WritePropertyName(a_key);
		WriteCommaSeparator();
		// The key goes through the base class Write with ReferenceModes.ByRef rather than calling
		// WriteEscapedString directly.
		Write(a_key, LocalFileStore.ReferenceModes.ByRef);
		if(settings.prettyPrint)
			writer.Write(' ');
		writer.Write(':');
		if(settings.prettyPrint)
			writer.Write(' ');
	}
	internal override void WriteColon(int i) => writer.Write(':');

	// Objects
	internal override void WriteRawProperty(string name, byte[] bytes)
	{
		WritePropertyName(name);
		// The bytes are decoded with settings.encoding and written verbatim, so they must already
		// form a JSON value; no quoting or escaping is added.
		writer.Write(settings.encoding.GetString(bytes, 0, bytes.Length));
		WritePropertyEnd(name);
	}
	/// <summary>
	/// Nothing is written here beyond the base call; the next WritePropertyName supplies the comma.
	/// </summary>
	internal override void WritePropertyEnd(string name)
	{
		base.WritePropertyEnd(name);
	}
	internal override void WriteObjectStartNamed(string key)
	{
		base.WriteObjectStartNamed(key);
		isFirstMember = true; // Reset add member so we don't have a comma straight after the opening brace.
		writer.Write('{');
	}

	internal override void WriteRootStart()
	{
		// With encapsulateInBraces false, the output starts with no brace.
		if(encapsulateInBraces)
			writer.Write('{');
		base.WriteRootStart();
	}
	/// <summary>
	/// Closes the root: a newline and tabs when pretty-printing, then '}' only under the same
	/// encapsulateInBraces condition that opened it in WriteRootStart.
	/// </summary>
	internal override void WriteObjectEndOptional()
	{
		base.WriteObjectEndOptional();
		WriteNewlineAndTabs();
		if(encapsulateInBraces)
			writer.Write('}');
	}

	internal override void WriteObjectEndWithName(string key)
	{
		base.WriteObjectEndWithName(key);
		// Marks the enclosing object as having members, so the next property written after this
		// nested object gets a leading comma.
		isFirstMember = false;
		WriteNewlineAndTabs();
		writer.Write('}');
	}

	/// <summary>
	/// Only the StreamWriter is disposed, and buffered text is flushed to the stream as part of
	/// that.
	/// </summary>
	public override void Dispose()
	{
		writer.Dispose();
	}
}
