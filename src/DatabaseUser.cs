/*
 * Decrypts a stored database password from Base64 using a fixed class-level key, and exposes the
 * login name and INI section name as constants.
 */
using System.Text;

namespace Renmera.Encryption
{
    /// <summary>
    /// Utility class that returns the DB password
    /// </summary>
    public class DatabaseUser
    {
        private static readonly byte[] secretKey = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");
        public const string UserName = "RENMERA_SYSTEM";
        public const string IniSectionName = "Connection";
        public static string GetDbPassword(string encryptedPassword)
        {
            // Input that is not valid Base64 makes Convert.FromBase64String throw before any
            // decryption.
            return DelphiAESCrypt.AES128Decrypt(encryptedPassword, secretKey);
        }
    }
}
