/*
 * Turns a string into a keyed, scrambled form and back. Encrypt appends the lowercase MD5 hex of
 * the key from Md5Hasher.MD5String1 and passes the result through Base64Codec.Encode. It then
 * takes the UTF-8 bytes and swaps mirrored pairs at even front positions. Decrypt runs the same
 * swap, which undoes itself, then Base64Codec.Decode, then removes the key digest. The lettered
 * variants have the same bodies as Encrypt and Decrypt, so each gives the same result for the same
 * inputs.
 */
using System;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;

public class StringCipher
{

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="data">明文</param>
    public static string Encrypt(string data, string key)
    {

        // The key enters only as its 32-character lowercase digest, appended after the data; a
        // null key throws inside MD5String1.
        string keyMd5 = Md5Hasher.MD5String1(key);
        string str = Base64Codec.Encode(data + keyMd5);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        // Swaps bytes i and j only when i is even, as the two indices close in. Example with
        // "ABCDEF": i=0 swaps A and F, i=1 is skipped, and i=2 swaps C and D, giving "FBDCEA".
        // Running the loop again restores "ABCDEF", which is why Decrypt reuses it.
        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }

        // The round trip through UTF-8 text preserves the swapped bytes when they are all ASCII;
        // swapped multi-byte sequences would not decode back to the same bytes.
        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    public static string EncryptVariantB(string data, string key)
    {
        string keyMd5 = Md5Hasher.MD5String1(key);
        string str = Base64Codec.Encode(data + keyMd5);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }

        return System.Text.Encoding.UTF8.GetString(bytes);
    }
    public static string EncryptVariantC(string data, string key)
    {
        string keyMd5 = Md5Hasher.MD5String1(key);
        string str = Base64Codec.Encode(data + keyMd5);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }

        return System.Text.Encoding.UTF8.GetString(bytes);
    }
    public static string DecryptVariantB(string data, string key)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);

        // Same even-index mirror swap as Encrypt, restoring the encoded text's original byte
        // order.
        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }
        // Decode must see the unswapped text, so the swap comes first.
        string decodedData = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(bytes));
        string keyMd5 = Md5Hasher.MD5String1(key);

        // Removes every occurrence of the key digest, not only the appended suffix. A different
        // key's digest is not found, so the decoded data comes back with the original digest still
        // attached.
        return decodedData.Replace(keyMd5, string.Empty);
    }
    public static string DecryptVariantC(string data, string key)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }
        string decodedData = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(bytes));
        string keyMd5 = Md5Hasher.MD5String1(key);

        return decodedData.Replace(keyMd5, string.Empty);
    }
    public static string DecryptVariantD(string data, string key)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }
        string decodedData = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(bytes));
        string keyMd5 = Md5Hasher.MD5String1(key);

        return decodedData.Replace(keyMd5, string.Empty);
    }
 
    public static string EncryptVariantD(string data, string key)
    {
        string keyMd5 = Md5Hasher.MD5String1(key);
        string str = Base64Codec.Encode(data + keyMd5);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }

        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    public static string EncryptVariantE(string data, string key)
    {
        string keyMd5 = Md5Hasher.MD5String1(key);
        string str = Base64Codec.Encode(data + keyMd5);
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);

        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }

        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="data">密文</param>
    public static string Decrypt(string data, string key)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);

        // Identical to the loop in Encrypt; for input from Encrypt it restores the Base64Codec
        // output.
        for (int i = 0, j = bytes.Length - 1; i < j; i++, j--)
        {

            if (i % 2 == 0)
            {
                byte temp = bytes[i];
                bytes[i] = bytes[j];
                bytes[j] = temp;
            }
        }
        string decodedData = Base64Codec.Decode(System.Text.Encoding.UTF8.GetString(bytes));
        string keyMd5 = Md5Hasher.MD5String1(key);

        // Example: data "hi" with key digest D is encoded from "hi"+D, and after decoding,
        // Replace(D, "") yields "hi".
        return decodedData.Replace(keyMd5, string.Empty);
    }
}
