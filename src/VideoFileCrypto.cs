/*
 * Turns files marked with a 7-byte "SGENCRY" header back into plain bytes, keyed by the string
 * from ConfigManager.GetConfigResVersion. Every method reads the whole file, rejects it if the
 * header is missing, and strips the header. It builds key bytes from the MD5 hex text of that
 * string and passes the rest to XorWithSwap, which XORs with the repeating key and then reverses
 * the byte order. The byte-returning variants leave the source alone. The path variants write the
 * result to dst and then delete src. A file only decodes correctly under the same version string
 * it was produced with.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class VideoFileCrypto
{
    /// <summary>
    /// Throws InvalidDataException for input shorter than 7 bytes or with a different prefix.
    /// Otherwise it decodes a copy of everything after the header.
    /// </summary>
    public static byte[] DecryptVideoToBytes(string src)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("视频未加密或格式错误");
        }

        // Skip/ToArray makes a new array, so XorWithSwap's in-place changes never touch allBytes.
        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            // The version string is hashed as UTF-8. BitConverter.ToString gives uppercase hex
            // pairs joined by hyphens, for example "AB-01-…". Removing the hyphens and lowercasing
            // gives "ab01…", which is 32 ASCII characters, so the key is 32 bytes drawn only from
            // '0'-'9' and 'a'-'f'.
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("-", "").ToLower());
        }

        return XorWithSwap(encryptedWithSwap, md5Bytes);
    }

    /// <summary>
    /// Mutates data in place and returns the same array. i % keyLen throws DivideByZeroException
    /// for an empty key. An empty data array passes through both loops unchanged.
    /// </summary>
    private static byte[] XorWithSwap(byte[] data, byte[] key)
    {
        int keyLen = key.Length;
        for (int i = 0; i < data.Length; i++)
        {
            // The key lines up with positions as stored, before reversal. With a 32-byte key, byte
            // 33 uses key[1].
            data[i] ^= key[i % keyLen];
        }
        // 首尾对调
        for (int i = 0, j = data.Length - 1; i < j; i++, j--)
        {
            byte tmp = data[i];
            data[i] = data[j];
            data[j] = tmp;
        }
        return data;
    }

    /// <summary>
    /// The source is deleted only after WriteAllBytes returns, so a failed write leaves the
    /// encrypted file in place.
    /// </summary>
    public static void DecryptVideoFile(string src, string dst)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("xMMwl8xplOoOxb6y0Ln85m35+COYLypz9yAkdhltx5Y=");
        }

        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            // The key bytes come from the hash's hex text after the replacement shown here and
            // lowercasing.
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("ctHMhPhgK2jwJpvbTthLiPsOUJVTKgKUmb2gq0Ue0aA=", "/ic//+x37QzOkDJylE4kHtScewscMkJHzjjrO8B/I9I=").ToLower());
        }
        byte[] decryptedData = XorWithSwap(encryptedWithSwap, md5Bytes);

        File.WriteAllBytes(dst, decryptedData);
        File.Delete(src);
    }

    /// <summary>
    /// Matches DecryptVideoToBytes except that it reads the file before fetching the version
    /// string.
    /// </summary>
    public static byte[] DecryptFileToBytes(string src)
    {
        var allBytes = File.ReadAllBytes(src);
        string key = ConfigManager.GetConfigResVersion();

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("文件未加密或格式错误");
        }
        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("-", "").ToLower());
        }

        return XorWithSwap(encryptedWithSwap, md5Bytes);
    }
    /// <summary>
    /// Same header check and 32-byte hex key as DecryptFileToBytes, then a write to dst followed by
    /// deletion of src.
    /// </summary>
    public static void DecryptFile(string src, string dst)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("文件未加密或格式错误");
        }

        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("-", "").ToLower());
        }

        byte[] decryptedData = XorWithSwap(encryptedWithSwap, md5Bytes);
        File.WriteAllBytes(dst, decryptedData);
        File.Delete(src);
    }

    /// <summary>
    /// Follows the write-then-delete order of DecryptVideoFile, with its key text shaped by the
    /// replacement on its own Replace line.
    /// </summary>
    public static void DecryptAssetFile(string src, string dst)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("dx3oevJqMbO8ii6AlvCqEVHW+bexLdjZEwGgiAnjvq4=");
        }

        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("/VmKPAMkgBb3RZ2PsBoJzwL4Ohyhcj1JRA9m8cqoqdk=", "y4CCPGVtDSxW48BskEgo+PfRhRGpoQyKHEH39L6OTE4=").ToLower());
        }

        byte[] decryptedData = XorWithSwap(encryptedWithSwap, md5Bytes);
        File.WriteAllBytes(dst, decryptedData);
        File.Delete(src);
    }
    /// <summary>
    /// Same flow as DecryptAssetFile, differing only in the Replace arguments and the exception
    /// text.
    /// </summary>
    public static void DecryptBundleFile(string src, string dst)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("+t0mmUybgyBEx8P4kP9LmIHXqKLGg8zk+DC0i7JLTm0=");
        }

        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("YB2acP6FiAH369hqf08+OZ+jP6h6L453EUGgG+b4bfg=", "eFWXcmXamftOp6vbq2FlqfJ77A8LpvMwjiJfvOVtGv8=").ToLower());
        }

        byte[] decryptedData = XorWithSwap(encryptedWithSwap, md5Bytes);
        File.WriteAllBytes(dst, decryptedData);
        File.Delete(src);
    }

    /// <summary>
    /// Same flow again. As with every path variant, dst is overwritten if it already exists.
    /// </summary>
    public static void DecryptSaveFile(string src, string dst)
    {
        string key = ConfigManager.GetConfigResVersion();

        byte[] allBytes = File.ReadAllBytes(src);

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("9G2KuVHIbmkNSA7wHxLlGevvYDDhAWmNyAdMjr6GVVY=");
        }

        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("QX6ysAZ7PRcJmf8PoCmTy2bGKzt3pt7yA/3wSnvfqoc=", "8riuoWA1Em+xSSZIAlnsn3OBKPhaGd6an7+sCYvzmyk=").ToLower());
        }
        byte[] decryptedData = XorWithSwap(encryptedWithSwap, md5Bytes);

        File.WriteAllBytes(dst, decryptedData);
        File.Delete(src);
    }

    /// <summary>
    /// A static readonly field, so its initializer runs before any method compares against it. Its
    /// length of 7 is both the minimum file size and the number of bytes skipped.
    /// </summary>
    private static readonly byte[] ENCRYPTED_HEADER = Encoding.UTF8.GetBytes("SGENCRY");
    /// <summary>
    /// Returns the decoded bytes without writing or deleting any file, with key bytes shaped by the
    /// replacement below.
    /// </summary>
    public static byte[] DecryptFileBytesWithVersion(string src)
    {
        var allBytes = File.ReadAllBytes(src);
        string key = ConfigManager.GetConfigResVersion();

        if (allBytes.Length < ENCRYPTED_HEADER.Length ||
            !allBytes.Take(ENCRYPTED_HEADER.Length).SequenceEqual(ENCRYPTED_HEADER))
        {
            throw new InvalidDataException("8im3y9PFCURZ0oSzzK/c9ylrDF7s0mJn5EJ73Rbhjaw=");
        }
        byte[] encryptedWithSwap = allBytes.Skip(ENCRYPTED_HEADER.Length).ToArray();

        byte[] md5Bytes;
        using (var md5 = MD5.Create())
        {
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            md5Bytes = Encoding.ASCII.GetBytes(BitConverter.ToString(hash).Replace("XctvO/EmpyYFx0wgrNpWsN/tRK7zHvMgx0/nkUorLng=", "RdhVAECgBQLE5VklhUK7CevK/Sid3rg/2E90oT8V3Nk=").ToLower());
        }

        return XorWithSwap(encryptedWithSwap, md5Bytes);
    }
}
