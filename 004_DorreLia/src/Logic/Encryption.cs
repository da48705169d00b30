using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DorreLia.Logic
{
    /// <summary>
    /// AES-256 (CBC) with a key derived from the pass phrase given to the constructor. The result
    /// is base64 text: a fresh random IV followed by the cipher text. Decryption with the same
    /// pass phrase reads it back, from a string or a file.
    /// </summary>
    public class Encryption
    {
        // Fixed salt and iteration count of the key derivation; Decryption uses the same.
        internal static readonly byte[] Salt = Encoding.ASCII.GetBytes("DorreLia.Logic.Salt");
        internal const int Iterations = 1000;

        private readonly byte[] key;

        public Encryption(string passPhrase)
        {
            key = DeriveKey(passPhrase);
        }

        internal static byte[] DeriveKey(string passPhrase)
        {
            using (var derive = new Rfc2898DeriveBytes(passPhrase ?? "", Salt, Iterations))
            {
                return derive.GetBytes(32);
            }
        }

        public string EncryptTextToMemory(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// Writes the same text EncryptTextToMemory returns, replacing the file.
        /// </summary>
        public void EncryptTextToFile(string text, string path)
        {
            File.WriteAllText(path, EncryptTextToMemory(text));
        }

        /// <summary>
        /// Rijndael (CBC) with the key PasswordDeriveBytes makes from the given pass phrase, salt,
        /// hash name and iterations, and the given IV (16 ASCII characters); returns base64. The
        /// constructor's pass phrase plays no part.
        /// </summary>
        public string SecondaryEncryption(string text, string passPhrase, string saltValue, string hashAlgorithm,
                                          int passwordIterations, string initVector, int keySize)
        {
            byte[] iv = Encoding.ASCII.GetBytes(initVector);
            byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
            using (var password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations))
            using (var rijndael = new RijndaelManaged { Mode = CipherMode.CBC })
            using (var encryptor = rijndael.CreateEncryptor(password.GetBytes(keySize / 8), iv))
            {
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
