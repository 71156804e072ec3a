/*
 * Thin wrappers that persist ints, bools, strings and JSON-serialised objects in PlayerPrefs and
 * read bools and strings back.
 */
using UnityEngine;

public static class LocalConfig
{
	public static void WriteInt(string key, int data)
	{
		PlayerPrefs.SetInt(key, data);
	}

	public static void WriteBool(string key, bool data)
	{
		// False is stored as 2, not 0, so ReadBool's check against 1 decides the value.
		PlayerPrefs.SetInt(key, data ? 1 : 2);
	}

	public static void WriteString(string key, string data)
	{
		PlayerPrefs.SetString(key, data);
	}

	public static void WriteObject(string key, object data)
	{
		string json = JsonHelper.ToJson(data);
		PlayerPrefs.SetString(key, json);
	}

	public static bool ReadBool(string key, bool defalutValue = false)
	{
		if (!HasKey(key))
		{
			return defalutValue;
		}
		// Any stored value other than 1, including the 2 written for false, reads as false; the
		// default applies only when the key is absent.
		if (PlayerPrefs.GetInt(key) != 1)
		{
			return false;
		}
		return true;
	}

	public static string ReadString(string key)
	{
		// A missing key reads as an empty string.
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}
}
