/*
 * Computes MD5 digests as hex strings: one for a string's UTF-8 bytes, one for a string's bytes in
 * the platform default encoding, and one for a file's contents. Each method makes its own hasher
 * and shares no state. They differ in letter case and text encoding, so their outputs for the same
 * input cannot always be compared.
 */
using System.IO;
using System.Text;
using UnityEngine;
using DG.Tweening;
using System;
using System.Security.Cryptography;


/// <summary>
/// 各种工具方法
/// </summary>
public class FileHasher
{
    public static string GetStringMD5(string str)
    {
        // Null or empty input returns null rather than the digest of zero bytes.
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }

        byte[] inputBytes = Encoding.UTF8.GetBytes(str);
        var hash = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(inputBytes);

        // BitConverter gives pairs such as "9E-10-7D", so removing the hyphens leaves 32 uppercase
        // hex characters.
        return System.BitConverter.ToString(hash).Replace("-", string.Empty);
    }

    public static string MD5String1(string text)
    {
        // Encoding.Default depends on the platform, so non-ASCII text can hash differently from
        // GetStringMD5.
        byte[] data = System.Text.Encoding.Default.GetBytes(text);
        byte[] result = new MD5CryptoServiceProvider().ComputeHash(data);
        string ret = "";
        foreach (byte num in result)
        {
            string temp = num.ToString("X");
            // "X" writes a byte below 16 as a single digit, so a zero is put in front; for example
            // 0x0A becomes "0A", which is then lowercased to "0a".
            if (num < 16)
            {
                ret += 0;
                ret += temp;
            }
            else
            {
                ret += temp;
            }
        }
        return ret.ToLower();
    }


    public static string GetFileMD5(string file)
    {
        try
        {
            // FileShare.Read lets other readers keep the file open while it is hashed.
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] retVal = new MD5CryptoServiceProvider().ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // "X2" always gives two uppercase digits per byte, so no padding step is needed
                // here.
                sb.Append(retVal[i].ToString("X2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception that carries only the original message,
            // so callers cannot catch by the original exception type.
            throw new Exception("GetFileMD5 fail error: " + ex.Message);
        }
    }
}
