using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DorreLia.Logic
{
    /// <summary>
    /// Reads back what Encryption wrote with the same pass phrase. Text that is not such a
    /// message, or was made with another pass phrase, gives "UNABLE TO DECRYPT" (the string
    /// callers test for); a missing or unreadable file throws as File.ReadAllText does.
    /// </summary>
    public class Decryption
    {
        public const string Failed = "UNABLE TO DECRYPT";

        private readonly byte[] key;

        public Decryption(string passPhrase)
        {
            key = Encryption.DeriveKey(passPhrase);
        }

        public string DecryptTextFromFile(string path)
        {
            return DecryptTextFromString(File.ReadAllText(path));
        }

        public string DecryptTextFromString(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return Failed;
            }
            try
            {
                byte[] data = Convert.FromBase64String(text.Trim());
                using (var aes = Aes.Create())
                {
                    int ivLength = aes.BlockSize / 8;
                    if (data.Length < ivLength * 2)
                    {
                        return Failed;
                    }
                    byte[] iv = new byte[ivLength];
                    Buffer.BlockCopy(data, 0, iv, 0, ivLength);
                    using (var decryptor = aes.CreateDecryptor(key, iv))
                    {
                        byte[] plain = decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
                        // A wrong key that happens to leave valid padding still gives bytes that
                        // are not UTF-8 almost always; the strict decoder turns them into a failure.
                        return new UTF8Encoding(false, true).GetString(plain);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentException)
            {
                return Failed;
            }
        }
    }
}
