using System;
using System.Security.Cryptography;
using System.Text;

namespace CARD.Skillsbook.Core
{
    public static class Cryptography
    {
        const char EscapeChar = '\\';
        static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("CARD.Skillsbook.Login"));

        /// <summary>
        /// The local password hash kept with a login: the SHA-1 of the password in hex, behind the
        /// escape character that marks it as hashed.
        /// </summary>
        public static string SHA1_HashAndPrefixWithEscapeChar(string password)
        {
            return EscapeChar + Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(password)));
        }

        /// <summary>
        /// The password as it is sent to the service: AES with the shared key, so the same text
        /// always gives the same value and the service can check it.
        /// </summary>
        public static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[16]));
            }
        }
    }
}
