using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

/// <summary>
/// .csv API So we can read from a .csv file and .csv formatted string.
/// </summary>
[Unity.VisualScripting.IncludeInSettings(true)]
public class Spreadsheet
{
	/// <summary>Stores cells. The string is for the cell value. We store this as string and parse in GetCell to support various different types, aspecially primitives.</summary>
	private Dictionary<CellKey, string> cells = new Dictionary<CellKey, string>();

	/// <summary>The number of columns.</summary>
	private int numColumns;
	/// <summary>The number of rows.</summary>
	private int numRows;

	private const string quote = "\"";
	private const char quoteChar = '"';
	private const char commaChar = ',';
	private const char newlineChar = '\n';
	private const string doubleDoubleQuotes = "\"\"";

	protected struct CellKey
	{
		public int col;
		public int row;

		public CellKey(int pCol, int pRow)
		{
			this.col = pCol;
			this.row = pRow;
		}
	}

	#region Load from file

	/// <summary>Loads the csv file using the default ES3Settings.</summary>
	public void Load(string filePath)
	{
		Load(new ES3Settings(filePath));
	}

	/// <summary>Loads the csv file using the given settings.</summary>
	public void Load(string filePath, ES3Settings settings)
	{
		Load(new ES3Settings(filePath, settings));
	}

	/// <summary>Loads the csv file using the given settings.</summary>
	public void Load(ES3Settings settings)
	{
		Deserialise(ES3Stream.CreateStream(settings, ES3FileMode.Read), settings);
	}

	#endregion

	#region Load from string

	/// <summary>Loads the csv file from a string using the default encoding.</summary>
	public void LoadRaw(string str)
	{
		Deserialise(new MemoryStream(new ES3Settings().encoding.GetBytes(str)), new ES3Settings());
	}

	/// <summary>Loads the csv file from a string using the given settings.</summary>
	public void LoadRaw(string str, ES3Settings settings)
	{
		Deserialise(new MemoryStream(settings.encoding.GetBytes(str)), settings);
	}

	#endregion

	#region Save to file

	/// <summary>Saves the csv file to the given file path, using the default ES3Settings.</summary>
	public void Save(string filePath)
	{
		Save(new ES3Settings(filePath), false);
	}

	/// <summary>Saves the csv file to the given file path, using the given ES3Settings.</summary>
	public void Save(string filePath, ES3Settings settings)
	{
		Save(new ES3Settings(filePath, settings), false);
	}

	/// <summary>Saves the csv file to the given file path, using the default ES3Settings and boolean specifying whether to append or overwrite.</summary>
	public void Save(string filePath, bool append)
	{
		Save(new ES3Settings(filePath), append);
	}

	/// <summary>Saves the csv file to the given file path, using the given settings and boolean specifying whether to append or overwrite.</summary>
	public void Save(string filePath, ES3Settings settings, bool append)
	{
		Save(new ES3Settings(filePath, settings), append);
	}

	#endregion

	#region Save to settings.path

	/// <summary>Saves the csv file using the given settings.</summary>
	public void Save(ES3Settings settings)
	{
		Save(settings, false);
	}

	/// <summary>Saves the csv file using the given settings and boolean specifying whether to append or overwrite.</summary>
	public void Save(ES3Settings settings, bool append)
	{
		// The stream mode is chosen from append, so append adds to an existing file and otherwise
		// the file is overwritten.
		using (StreamWriter cwriter = new StreamWriter(ES3Stream.CreateStream(settings, append ? ES3FileMode.Append : ES3FileMode.Write)))
		{
			// Writes a newline first so the appended rows do not run on from the last line already
			// in the file.
			if (append && LocalFileStore.FileExists(settings))
				cwriter.Write('\n');

			// Copies the sparse cells into a full numColumns by numRows grid, so unset cells come
			// out as null and every row is written with the same number of columns.
			string[,] cells = GetSpreadsheet();

			for (int row = 0; row < numRows; row++)
			{
				if (row != 0)
					cwriter.Write('\n');

				for (int col = 0; col < numColumns; col++)
				{
					if (col != 0)
						cwriter.Write(',');

					cwriter.Write(Escape(cells[col, row]));
				}
			}
		}

		// The backup is committed only when overwriting; appending skips it.
		if (!append)
			ES3IO.CommitBackup(settings);
	}

	#endregion

	/// <summary>Escape any commas or quotation marks used in the cell value and, if the value contains commas or quotations, surround with double quotations.</summary>
	private static string Escape(string str, bool forceDoubleQuotes = false)
	{
		// An empty cell is written as two quotes so it reads back as a quoted empty cell.
		if (str == "")
			return "\"\"";
		// A null cell, one that was never set within the grid bounds, is written as nothing
		// between its separators.
		if (str == null)
			return null;

		// If they string already has double quotes, escape them by replacing them with double double quotes.
		if (str.Contains("\""))
		{
			str = str.Replace("\"", "\"\"");
		}

		// If they string has commas, surround it with double quotes.
		if (str.IndexOfAny(forbiddenCharacters) > -1)
		{
			str = "\"" + str + "\"";
		}

		return str;
	}

	/// <summary>Unescapes commas and quotations in a cell value. Also removes surrounding double quotation marks, if they exist.</summary>
	private static string Unescape(string str)
	{
		// If string is surrounded by double quotation speech marks, remove them as we don't need them anymore.
		if (str.StartsWith("\"") && str.EndsWith("\""))
		{
			// Removes only the outer pair, so the text "x" becomes x.
			str = str.Substring(1, str.Length - 2);

			// If string has double double quotation marks, unescape them by turning them back into double quotation marks.
			if (str.Contains(doubleDoubleQuotes))
			{
				str = str.Replace(doubleDoubleQuotes, "\"");
			}
		}

		return str;
	}

	/// <summary>Returns the specified cell value parsed as a given type.</summary>
	public object GetCell(Type type, int col, int row)
	{
		// Only the upper bounds are checked here. A cell inside the bounds that was never set
		// returns null.
		if (col >= numColumns || row >= numRows)
			throw new IndexOutOfRangeException("Cell (" + col + ", " + row + ") is out of bounds of spreadsheet (" + numColumns + ", " + numRows + ").");

		string cellValue;

		// Try to get the cell value.
		if (!cells.TryGetValue(new CellKey(col, row), out cellValue) || cellValue == null)
		{
			return null;
		}

		else
		{
			// Strings are returned as stored. Other types are parsed from the cell text by the
			// save library's type for that type.
			if (type == typeof(string))
				return cellValue;

			ES3Settings settings = new ES3Settings(null);
			return LocalFileStore.Deserialize(ES3TypeMgr.GetOrCreateES3Type(type, true), settings.encoding.GetBytes(cellValue), settings);
		}
	}

	/// <summary>Returns the specified cell value parsed as a given type.</summary>
	public T GetCell<T>(int col, int row)
	{
		object c = GetCell(typeof(T), col, row);
		// A missing or null cell gives default(T), such as 0 for int, instead of failing the cast.
		if (c == null)
			return default(T);
		else
			return (T)c;
	}

	/// <summary>Sets a cell value.</summary>
	public void SetCell(int col, int row, object value)
	{
		// value must not be null, since GetType is called on it.
		Type type = value.GetType();
		if (type == typeof(string))
			_SetCell(col, row, (string)value);

		else
		{
			ES3Settings settings = new ES3Settings(null);
			// Primitives are stored with ToString, and other types are stored as the text of their
			// serialised form.
			if (ES3Reflection.IsPrimitive(type))
				_SetCell(col, row, value.ToString());
			else
				_SetCell(col, row, settings.encoding.GetString(LocalFileStore.Serialize(value, ES3TypeMgr.GetOrCreateES3Type(type, true), null)));
		}

		// Don't forget to update the number of columns/rows!
		if (col >= numColumns)
			numColumns = col + 1;

		if (row >= numRows)
			numRows = row + 1;
	}

	private void _SetCell(int col, int row, string value)
	{
		cells[new CellKey(col, row)] = value;

		if (col >= numColumns)
			numColumns = col + 1;

		if (row >= numRows)
			numRows = row + 1;
	}

	/// <summary>Gets the number of columns in the row at the given index.</summary>
	public int GetRowLength(int row)
	{
		if (row >= numRows)
			return 0;

		// Scans every stored key, so the time grows with the cell count. A row with no cells gives
		// 0.
		int maxCol = -1;
		foreach (var cell in cells.Keys)
		{
			if (cell.row == row && cell.col > maxCol)
			{
				maxCol = cell.col;
			}
		}
		return maxCol + 1;
	}

	/// <summary>Gets the number of rows in the column at the given index.</summary>
	public int GetColumnLength(int col)
	{
		if (col >= numColumns)
			return 0;

		int maxRow = -1;
		foreach (var cell in cells.Keys)
		{
			if (cell.col == col && cell.row > maxRow)
			{
				maxRow = cell.row;
			}
		}
		return maxRow + 1;
	}

	/// <summary>The number of columns in the spreadsheet.</summary>
	public int ColumnCount { get { return numColumns; } }

	/// <summary>The number of rows in the spreadsheet.</summary>
	public int RowCount { get { return numRows; } }

	/// <summary>Converts the spreadsheet to a 2d string array.</summary>
	private string[,] GetSpreadsheet()
	{
		// Column-major: the first index is the column, matching the cells[col, row] lookups in
		// Save.
		string[,] spreadsheet = new string[numColumns, numRows];
		foreach (var kvp in cells)
		{
			spreadsheet[kvp.Key.col, kvp.Key.row] = kvp.Value;
		}

		return spreadsheet;
	}

	private static char[] forbiddenCharacters = { ',', '"', '\n', ' ' };
	
	private void Deserialise(Stream stream, ES3Settings settings)
	{
		using (StreamReader reader = new StreamReader(stream))
		{
			int next;
			char nextChar;

			string cell = "";

			int col = 0;
			int row = 0;

			while (true)
			{
				next = reader.Read();
				nextChar = (char)next;

				// New cell
				#region Check for quotation marks and loop back around if it's a cell surrounded by quotation marks.
				if (nextChar == '\"')
				{
					while (true)
					{
						next = reader.Read();
						if (next == -1 /*EOF*/)
							break;

						nextChar = (char)next;
						if (nextChar == '"')
						{
							// A quote inside a quoted cell ends it unless the next char is also a
							// quote; a doubled quote is kept as one quote. The cast maps Peek's -1
							// at end of stream to 0xFFFF, which is never a quote, so the cell ends
							// there.
							if ((ushort)reader.Peek() != '"')
								break;

							nextChar = (char)reader.Read();
						}

						cell += nextChar;
					}
					// Loops back without storing the cell, so the comma, newline or end of stream
					// that follows the closing quote is what stores it. Any text after the closing
					// quote is appended to the same cell.
					continue;
				}
				#endregion

				// End of stream also stores the cell being built, so a last line without a
				// trailing newline still yields its final cell. A trailing newline yields one more
				// row holding a single empty cell.
				if 
					(nextChar == ','
					 || nextChar == '\n'
					 || 
					 next == -1 /*EOF*/
					)
				{
					// Goes through SetCell so every parsed cell, including empty ones, is stored
					// as a string and widens the column and row counts.
					SetCell(col, row, cell);

					cell = "";

					if (nextChar == ',')
						col++;

					else if (nextChar == '\n')
					{
						col = 0;
						row++;
					}

					else
						break;

					continue;
				}

				cell += nextChar;
			}
		}
	}
}
