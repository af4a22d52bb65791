using System;
using System.Security.Cryptography;
using System.Text;

namespace zallaNo.CommClass
{
    /// <summary>
    /// Decrypts the two encrypted values of DBConfig.bc, DATABASE_USER_NAME and DATABASE_PASSWORD:
    /// each is Base64 of the UTF-8 text under AES-128-CBC with PKCS7 padding, with this project's own
    /// fixed key and IV below.
    /// </summary>
    public class TEncrypt
    {
        private static readonly byte[] Key = { 0x74, 0x2b, 0x9b, 0x2e, 0x5b, 0xf7, 0x64, 0xc0, 0x75, 0x40, 0xe9, 0x74, 0x5d, 0xdd, 0xa8, 0x28 };
        private static readonly byte[] IV = { 0xce, 0xed, 0xf5, 0xd9, 0xd5, 0x85, 0x22, 0x19, 0xda, 0x01, 0x49, 0x26, 0x65, 0x5a, 0x96, 0x0f };

        /// <summary>
        /// Throws FormatException or CryptographicException for text not encrypted this way.
        /// </summary>
        public static string Decrypt(string strText)
        {
            byte[] data = Convert.FromBase64String(strText);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
