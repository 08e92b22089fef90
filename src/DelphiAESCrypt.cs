using System;
using System.Security.Cryptography;
using System.Text;

namespace Renmera.Encryption
{
    /// <summary>
    /// Text is encrypted as UTF-16 bytes and returned as base64. With the default PKCS7 padding,
    /// "abc" (6 bytes) becomes one 16-byte block and 24 base64 characters.
    /// </summary>
    public class DelphiAESCrypt
    {
        #region Generator private functions

        /// <summary>
        /// Encryptor and decryptor derive the identical key and IV from the same password bytes.
        /// Any password length yields a 16-byte key.
        /// </summary>
        private static ICryptoTransform GetAES128Transform(byte[] password, bool AsDecryptor)
        {
            using SHA256 Sha256 = new SHA256CryptoServiceProvider();
            byte[] hash = Sha256.ComputeHash(password);
            
            //Delphi AESCrypt uses SHA256 to create a 32-byte key
            //uses the first 16 bytes for the key
            //the initialization vector(IV) is left as zeros
            byte[] key = new byte[16];
            byte[] iv = new byte[16];

            // Hash bytes 16 to 31 are discarded. A 16-byte key makes the provider run AES-128.
            Buffer.BlockCopy(hash, 0, key, 0, 16);

            //Use the AesCryptoServiceProvider to create the Encryptor/Decryptor
            using Aes AesProvider = new AesCryptoServiceProvider();
            // The transform outlives the disposed provider. Callers own it and must dispose it.
            if (AsDecryptor)
                return AesProvider.CreateDecryptor(key, iv);
            else
                return AesProvider.CreateEncryptor(key, iv);
        }

        #endregion

        #region AES-128 functions...
        /// <summary>
        /// Encrypts a string value using AES-128
        /// </summary>
        /// <param name="Value">Value to Encrypt</param>
        /// <param name="Password">Password as byte array to Encrypt the value with</param>
        public static string AES128Encrypt(string Value, byte[] Password)
        {
            //Convert the input string to a byte[]
            byte[] inputBytes = UnicodeEncoding.Unicode.GetBytes(Value);

            //Use the static transform classes to encrypt the value
            //Wrap the operation in a using statement so we are sure to dispose the used object
            using (ICryptoTransform Transform = GetAES128Transform(Password, false))
                //Convert the final byte[] to a base-64 string value
                return Convert.ToBase64String(Transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length));
        }

        /// <summary>
        /// Decrypts a string value using AES-128
        /// </summary>
        /// <param name="Value">Value to Decrypt</param>
        /// <param name="Password">Password as byte array to Decrypt the value with</param>
        public static string AES128Decrypt(string Value, byte[] Password)
        {
            //Convert the input base64 string to a byte[]
            byte[] inputBytes = Convert.FromBase64String(Value);

            //Use the static transform classes to decrypt the value
            //Wrap the operation in a using statement so we are sure to dispose the used object
            using (ICryptoTransform Transform = GetAES128Transform(Password, true))
                //Convert the final byte[] to a string value using unicode
                return UnicodeEncoding.Unicode.GetString(Transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length));
        }
        #endregion
    }
}
