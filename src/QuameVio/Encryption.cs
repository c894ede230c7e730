/*
 * Turns text into Base64 of a fresh random IV followed by its AES-CBC ciphertext, and back again,
 * with one key made at type load as the SHA-256 hash of a fixed phrase. Decrypt takes the IV
 * length from the block size, 16 bytes, and splits the decoded bytes there.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QuameVio
{
    /// <summary>
    /// Guards saved data with AES; Decrypt is the inverse of Encrypt. Each result carries its own random IV, in Base64.
    /// </summary>
    public static class Encryption
    {
        private static readonly byte[] s_key = SHA256.HashData(Encoding.UTF8.GetBytes("QuameVio.Encryption saved data"));

        public static string Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = s_key;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string encryptedText)
        {
            // Text that is not Base64 throws here; fewer than 16 decoded bytes, or a PKCS7 padding
            // that does not check out, then throw in DecryptCbc.
            byte[] data = Convert.FromBase64String(encryptedText);
            using (var aes = Aes.Create())
            {
                aes.Key = s_key;
                int ivLength = aes.BlockSize / 8;
                byte[] plain = aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength));
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
