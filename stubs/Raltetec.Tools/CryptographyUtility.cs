// Stand-in for the Raltetec cryptography helper (outside library, not in this repo), written from its caller
// (a saved FTP password): AES with a key and IV derived from the given key text, the cipher text in Base64.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Raltetec.Tools.UtilityLib.Security.Cryptography
{
    public static class CryptographyUtility
    {
        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, Encoding.UTF8.GetBytes("Raltetec.Tools"), 1000);
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }

        public static string EncryptText(string text, string key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptText(string text, string key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(text ?? "");
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
