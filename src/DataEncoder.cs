/*
 * Turns strings into an encoded text form and back. Every encoder appends the
 * FileHasher.MD5String1 digest of a fixed key literal to the input, passes that through
 * Base64Codec.Encode, then swaps bytes at mirrored positions. Every decoder runs the same swap,
 * then Base64Codec.Decode, and finally strips the digest of its key. A decoder gets the input back
 * only when it hashes the same raw key string the encoder used. The class holds no state, so calls
 * can come in any order.
 */
using UnityEngine;

public class DataEncoder
{
  
    /// <summary>
    /// Picks one of two literals by is_google_pay. Decode(string) removes the digest of the first
    /// literal. Output made with is_google_pay set needs a keyed decoder that is given the second
    /// literal.
    /// </summary>
    public static string Encode(string data, bool is_google_pay = false)
    {
        string key = "game-host.example";

        if (is_google_pay)
        {
            key = "com.example.app";
        }

        // Only the digest of the key is appended, never the raw key, so a decoder must hash the
        // same raw key to find the text to remove.
        key = FileHasher.MD5String1(key);
        // The digest goes after the payload, but decoders never rely on its position because they
        // remove it with Replace.
        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        // The loop walks i up from the start and j down from the end, and swaps only when i is
        // even. For "ABCDEF" it swaps 0 with 5 and 2 with 3, giving "FBDCEA". For odd lengths the
        // middle byte stays put. Which pairs swap depends only on the array length, so running the
        // same loop on an array of equal length undoes it.
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        // The swap survives this string round trip only if every character is a single byte in
        // UTF-8. That holds as long as Base64Codec.Encode emits such characters.
        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Reverses any encoder here when it is passed the raw, unhashed key that encoder chose. The
    /// key is hashed inside, so passing the digest itself would search for a digest of that digest.
    /// </summary>
    public static string DecodeKeyed(string data, string key)
    {
        // The swap runs first because the encoders ran it last.
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        key = FileHasher.MD5String1(key);

        // Replace drops every occurrence of the digest, so a payload that itself contains that
        // exact text loses it too. If the digest is absent, the decoded text comes back unchanged.
        return data.Replace(key, string.Empty);
    }

    /// <summary>
    /// Same pipeline as Encode, with its own pair of literals chosen by is_google_pay. Its output
    /// decodes only through a keyed decoder given the literal that was used here.
    /// </summary>
    public static string EncodeVariant(string data, bool is_google_pay = false)
    {
        string key = "YOUR_VARIANT_KEY";

        if (is_google_pay)
        {
            key = "YOUR_VARIANT_GOOGLE_PAY_KEY";
        }

        key = FileHasher.MD5String1(key);
        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Single-key variant with no flag. Decode it with a keyed decoder given this same literal.
    /// </summary>
    public static string EncodeDefault(string data)
    {
        var key = "YOUR_DEFAULT_ENCODE_KEY";

        key = FileHasher.MD5String1(key);

        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Under C# overload rules, a call with one argument binds to this overload rather than to the
    /// one with the optional flag. Both give the same output for the default literal, and
    /// Decode(string) reverses either.
    /// </summary>
    public static string Encode(string data)
    {
        string key = "game-host.example";

        key = FileHasher.MD5String1(key);
        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Same steps as DecodeKeyed, DecodeWithSecret, DecodeWithToken and DecodeWithKey. Any of them
    /// reverses any encoder here when given that encoder's raw key.
    /// </summary>
    public static string Decode(string data, string key)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        key = FileHasher.MD5String1(key);

        return data.Replace(key, string.Empty);
    }

    /// <summary>
    /// Fixed to the same literal as the default branch of Encode, so it reverses only
    /// Encode(string) and Encode(string, false).
    /// </summary>
    public static string Decode(string data)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        // Hashed on each call, like the encoders do. Changing this literal without changing Encode
        // breaks the round trip.
        string key = FileHasher.MD5String1("game-host.example");

        return data.Replace(key, string.Empty);
    }

    /// <summary>
    /// Keyed like EncodeVariant, with its own literals. Its output needs a keyed decoder given the
    /// literal chosen here.
    /// </summary>
    public static string EncodeAlt(string data, bool is_google_pay = false)
    {
        var key = "YOUR_ALT_KEY";

        if (is_google_pay)
        {
            key = "YOUR_ALT_GOOGLE_PAY_KEY";
        }

        key = FileHasher.MD5String1(key);

        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Single fixed key and no flag, like EncodeDefault.
    /// </summary>
    public static string EncodeSimple(string data)
    {
        var key = "YOUR_SIMPLE_KEY";

        key = FileHasher.MD5String1(key);

        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Flag-selected literals, reversed by a keyed decoder given the literal actually used.
    /// </summary>
    public static string EncodePayload(string data, bool is_google_pay = false)
    {
        string key = "YOUR_PAYLOAD_KEY";

        if (is_google_pay)
        {
            key = "YOUR_PAYLOAD_GOOGLE_PAY_KEY";
        }

        key = FileHasher.MD5String1(key);

        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    /// <summary>
    /// Same shape as EncodePayload, with its own literals.
    /// </summary>
    public static string EncodeWithPayload(string data, bool is_google_pay = false)
    {
        var key = "YOUR_WITH_PAYLOAD_KEY";

        if (is_google_pay)
        {
            key = "YOUR_WITH_PAYLOAD_GOOGLE_PAY_KEY";
        }

        key = FileHasher.MD5String1(key);

        data = Base64Codec.Encode(data + key);

        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        return System.Text.Encoding.UTF8.GetString(arr);
    }

    public static string DecodeWithSecret(string data, string key)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        key = FileHasher.MD5String1(key);

        return data.Replace(key, string.Empty);
    }

    public static string DecodeWithToken(string data, string key)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        key = FileHasher.MD5String1(key);

        return data.Replace(key, string.Empty);
    }

    /// <summary>
    /// Strips the digest of its own fixed literal. It recovers text only from an encoder whose key
    /// is that same literal.
    /// </summary>
    public static string DecodeDefault(string data)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));
        string key = "YOUR_DEFAULT_DECODE_KEY";

        key = FileHasher.MD5String1(key);

        return data.Replace(key, string.Empty);
    }

    public static string DecodeWithKey(string data, string key)
    {
        byte[] arr = System.Text.Encoding.UTF8.GetBytes(data);
        for (int i = 0, j = arr.Length - 1; i < j; i++, j--)
        {
            if (i % 2 == 0)
            {
                byte a = arr[j];
                byte b = arr[i];

                arr[i] = a;
                arr[j] = b;
            }
        }

        data = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(arr));

        key = FileHasher.MD5String1(key);

        return data.Replace(key, string.Empty);
    }
}
