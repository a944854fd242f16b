using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace ZENLELIX.Core
{
    /// <summary>
    /// Checksum and decryption of the data the installer hands to its custom actions, on .NET's
    /// standard primitives.
    /// </summary>
    public static class ZENLELIXCryptography
    {
        /// <summary>
        /// The SHA-256 of a file's bytes in lower-case hex (as sha256sum prints it). Environment
        /// variables in the path are expanded.
        /// </summary>
        public static string GenerateChecksum(string path)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(File.ReadAllBytes(Environment.ExpandEnvironmentVariables(path)));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Decrypts a value of OpenSSL's "enc -aes-256-cbc -pbkdf2 -a" form: the base64 of "Salted__",
        /// an 8-byte salt and the AES-256-CBC ciphertext (PKCS#7 padding), whose 32-byte key and 16-byte
        /// IV are the first 48 bytes of PBKDF2-HMAC-SHA256 (Rfc2898DeriveBytes, 10000 iterations) of the
        /// UTF-8 password and the salt. The plain text is UTF-8.
        /// </summary>
        public static string Decrypt(string value, string password)
        {
            byte[] data = Convert.FromBase64String(value);
            byte[] salt = new byte[8];
            Array.Copy(data, 8, salt, 0, 8);
            using (Rfc2898DeriveBytes keys = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
            using (Aes aes = Aes.Create())
            {
                aes.Key = keys.GetBytes(32);
                aes.IV = keys.GetBytes(16);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }
    }

    /// <summary>
    /// A checksum or decryption failure.
    /// </summary>
    [Serializable]
    public class ZENLELIXCryptException : Exception
    {
        public ZENLELIXCryptException(string message)
            : base(message)
        {
        }

        protected ZENLELIXCryptException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
