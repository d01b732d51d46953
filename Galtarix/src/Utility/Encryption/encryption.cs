/*
 * Provides password-based AES encryption of strings and two SHA-1 helpers. Encrypt derives a
 * 256-bit key from the pass phrase and salt with PasswordDeriveBytes, encrypts in CBC mode with an
 * IV built from a constant string, and returns Base64. Decrypt reverses these steps, so it needs
 * the same pass phrase and salt. ComputeHash returns a Base64 SHA-1 digest.
 * ComputeRegistrationCode returns an 8-character hex code.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Galtarix.Utility.Encryption
{
    /// <summary>
    /// Contains only static members. The private constructor prevents instances from being created.
    /// </summary>
    internal class Encryption
    {
        /// <summary>
        /// Key length in bits. Dividing by 8 gives the 32 bytes requested from the key derivation.
        /// </summary>
        const int KEY_SIZE = 256;
        const string HASH_ALGORITHM = "SHA1";
        const int PASSWORD_ITERATIONS = 2;

        /// <summary>
        /// The IV is the UTF-8 bytes of this constant, so it is the same for every call. Encrypt
        /// and Decrypt must agree on it.
        /// </summary>
        const string initVector = "<initVector-16b>";

        private Encryption()
        {
        }

        public static string Encrypt(string plainText, string passPhrase, string saltValue)
        {
            byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // The same pass phrase, salt, hash name and iteration count always produce the same
            // key. Decrypt relies on this to rebuild the key.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HASH_ALGORITHM, PASSWORD_ITERATIONS);

            byte[] keyBytes = password.GetBytes(KEY_SIZE / 8);

            using (AesCryptoServiceProvider symmetricKey = new AesCryptoServiceProvider())
            {
                symmetricKey.Mode = CipherMode.CBC;

                ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // Writes the final padded block. Without it the last block would be
                        // missing from the stream before ToArray.
                        cryptoStream.FlushFinalBlock();

                        // Convert our encrypted data from a memory stream into a byte array.
                        byte[] cipherTextBytes = memoryStream.ToArray();

                        // Convert encrypted data into a base64-encoded string.
                        return Convert.ToBase64String(cipherTextBytes);
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue)
        {
            byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(saltValue);
            // Throws a FormatException if cipherText is not valid Base64.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, HASH_ALGORITHM, PASSWORD_ITERATIONS);

            byte[] keyBytes = password.GetBytes(KEY_SIZE / 8);

            using (AesCryptoServiceProvider symmetricKey = new AesCryptoServiceProvider())
            {
                symmetricKey.Mode = CipherMode.CBC;

                ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

                using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        // CBC padding makes the ciphertext at least as long as the plaintext, so a
                        // buffer of the ciphertext's length is large enough.
                        byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                        int decryptedByteCount = 0, readByteCount;
                        // Keeps reading until Read returns 0, because a single Read may return
                        // fewer bytes than requested.
                        while ((readByteCount = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
                        {
                            decryptedByteCount += readByteCount;
                        }

                        // Convert decrypted data into a string. 
                        // Let us assume that the original plaintext string was UTF8-encoded.
                        string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

                        return plainText;
                    }
                }
            }
        }

        /// <summary>
        /// SHA-1 gives 20 bytes, so the result is always a 28-character Base64 string. Throws if
        /// text is null.
        /// </summary>
        public static string ComputeHash(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] textBytes = Encoding.UTF8.GetBytes(text.ToCharArray());
                byte[] hashedBytes = sha1.ComputeHash(textBytes);
                string hashText = Convert.ToBase64String(hashedBytes);
                return hashText;
            }
        }

        public static string ComputeRegistrationCode(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                 // With ASCII encoding, non-ASCII characters become '?' before hashing, so
                 // different inputs can produce the same code.
                 byte[] textBytes = Encoding.ASCII.GetBytes(text.ToCharArray());
                byte[] hashedBytes = sha1.ComputeHash(textBytes);
                // convert binary bytes => HEX (2 chars per byte)
                StringBuilder result = new StringBuilder(hashedBytes.Length);
                for (int i = 0; i < hashedBytes.Length; i++)
                {
                    result.Append(hashedBytes[i].ToString("X2"));
                }

                string completeCode = result.ToString();
                // The 20-byte hash gives 40 hex characters. The code keeps the first 4 and the
                // last 4, so a hex string starting "ABCD" and ending "1234" gives "ABCD1234".
                string code = completeCode.Substring(0, 4) + completeCode.Substring(completeCode.Length-4, 4);
                return code;
            }
        }
    }
}
