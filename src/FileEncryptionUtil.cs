/*
 * Encrypts one file into another and decrypts a file back into a byte array, both with AES keyed
 * from a password. Each side derives its key and IV the same way: Rfc2898DeriveBytes over the
 * UTF-8 password, the shared static salt and 1000 iterations, taking the key bytes first and the
 * IV bytes next. Decryption therefore needs the same password, salt, iteration count and byte
 * order that were used to write the file.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class FileEncryptionUtil {
  /// <summary>
		///<para>默认构造函数</para>
		/// </summary>
		public FileEncryptionUtil()
    {
    }
  private const int Iterations = 1000; // 迭代次数
  private static readonly byte[] Salt = Encoding.UTF8.GetBytes("<SALT_PLACEHOLDER>");
  /// <summary>
		///<para>加密文件</para>
		/// </summary>
		public static void EncryptFile(string inputPath, string outputPath, string password)
  {
      var key = Encoding.UTF8.GetBytes(password);

      using (var inputStream =NewMethod(inputPath, FileMode.Open, FileAccess.Read))
      using (var outputStream =NewMethod(outputPath, FileMode.Create, FileAccess.Write))
      {
          using (AesManaged aes = new AesManaged())
          {
              var keyGen = new Rfc2898DeriveBytes(key, Salt, Iterations);
              // AesManaged defaults to a 256-bit key, so this takes 32 bytes. The IV then takes
              // the next 16 bytes (128-bit block) from the same generator, so these two calls must
              // stay in this order in both methods.
              aes.Key = keyGen.GetBytes(aes.KeySize / 8);
              aes.IV = keyGen.GetBytes(aes.BlockSize / 8);

              using (CryptoStream cryptoStream = new CryptoStream(outputStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
              {
                  inputStream.CopyTo(cryptoStream);
                  // Writes the padded last block; without it the encrypted output would lose its
                  // tail.
                  cryptoStream.FlushFinalBlock();
                  cryptoStream.Close();
                  outputStream.Close();
                  inputStream.Close();
              }
          }
      }

      // Local helper that only opens a FileStream with the given mode and access.
      FileStream NewMethod(string path, FileMode fileMode, FileAccess fileAccess)
      {
          return new FileStream(path, fileMode, fileAccess);
      }
  }
  /// <summary>
		///<para>解密文件为字节数组</para>
		/// </summary>
		public static byte[] DecryptToBytes(string inputPath, string password, out int dataSize)
  {
      var key = Encoding.UTF8.GetBytes(password);
      var inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);
      var outputStream = new MemoryStream();

      using (AesManaged aes = new AesManaged())
      {
          var keyGen = new Rfc2898DeriveBytes(key, Salt, Iterations);
          aes.Key = keyGen.GetBytes(aes.KeySize / 8);
          aes.IV = keyGen.GetBytes(aes.BlockSize / 8);

          using (CryptoStream cryptoStream = new CryptoStream(inputStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
          {
              // Reading through the CryptoStream decrypts the data and removes padding, so the
              // MemoryStream ends up with the plain bytes.
              cryptoStream.CopyTo(outputStream);
          }
      }

      var data = outputStream.ToArray();
      // dataSize only repeats the length of the returned array.
      dataSize = data.Length;
      return data;
  }
}
