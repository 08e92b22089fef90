/*
 * Hashes passwords with PBKDF2 over HMAC-SHA-512 into strings of the form
 * algorithm:iterations:salt:hash, and verifies passwords against such strings. HashPassword draws
 * a random 24-byte salt, derives 64 bytes from the UTF-16 password using 100000 iterations, and
 * Base64-encodes both. VerifyPassword rejects a wrong field count or algorithm with
 * PasswordException, repeats the derivation with the stored salt and count, and compares bytes.
 */
using CryptSharp.Utility;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
namespace Renmera.Encryption
{
    public class Password : IPassword
    {
        private const string _algorithm = "PBKDF2-HMAC-SHA-512";
        private const int _iterations = 100000;

        public bool VerifyPassword(string incomingHash, string password)
        {
            var incomingHashDetails = incomingHash.Split(':');

            // Base64 never contains a colon, so a well-formed string splits into exactly four
            // parts; an extra colon gives five and is rejected here.
            if (incomingHashDetails.Length != 4)
            {
                throw new PasswordException("Incoming Hash is invalid, format should be: <algoritm-name>:<iterations>:<salt>:<hash>");
            }
            else
            {
                //Check the hash algorithm is.
                if (incomingHashDetails[0] != _algorithm)
                {
                    throw new PasswordException($"Algorithm is not supported, only PBKDF2-HMAC-SHA-512 is supported, {incomingHashDetails[0]} was supplied");
                }
            }

            // Must use the same UTF-16 encoding as HashPassword, or the derived bytes will differ.
            byte[] providedPassword = Encoding.Unicode.GetBytes(password);
            byte[] salt = Convert.FromBase64String(incomingHashDetails[2]);
            byte[] incomingBytes = Convert.FromBase64String(incomingHashDetails[3]);

            // HashSize is in bits, so 512 / 8 gives 64 bytes to derive.
            int hmacHashByteLength = new HMACSHA512().HashSize / 8;

            byte[] hashOfInput = new byte[hmacHashByteLength];

            var hashAlgorithm = Pbkdf2.CallbackFromHmac<HMACSHA512>();

            // Uses the stored iteration count rather than _iterations, so hashes made with other
            // counts still verify; int.Parse throws on a non-numeric field.
            new Pbkdf2(providedPassword, salt, int.Parse(incomingHashDetails[1]), hashAlgorithm, hmacHashByteLength).Read(hashOfInput);
            //compare value
            if (hashOfInput.SequenceEqual(incomingBytes))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public string HashPassword(string password)
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

            var salt = new byte[24];
            rng.GetBytes(salt);

            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);

            int hmacHashByteLength = new HMACSHA512().HashSize / 8;

            byte[] hash = new byte[hmacHashByteLength];
            var hashAlgorithm = Pbkdf2.CallbackFromHmac<HMACSHA512>();
            new Pbkdf2(passwordBytes, salt, _iterations, hashAlgorithm, hmacHashByteLength).Read(hash);

            string saltAsBase64 = Convert.ToBase64String(salt);
            string hashAsBase64 = Convert.ToBase64String(hash);

            return $"{_algorithm}:{_iterations}:{saltAsBase64}:{hashAsBase64}";
        }
    }
}
