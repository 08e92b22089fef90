// Stand-in for CryptSharp's Pbkdf2 class, which no package registry here serves.
// Written from RFC 2898, section 5.2, and from the calls in src/Password.cs.
using System;
using System.Security.Cryptography;

namespace CryptSharp.Utility
{
    public delegate byte[] HmacCallback(byte[] key, byte[] data);

    public class Pbkdf2
    {
        private readonly byte[] _password;
        private readonly byte[] _salt;
        private readonly int _iterations;
        private readonly HmacCallback _hmac;
        private readonly int _hmacLength;

        public Pbkdf2(byte[] password, byte[] salt, int iterations, HmacCallback hmac, int hmacLength)
        {
            _password = password;
            _salt = salt;
            _iterations = iterations;
            _hmac = hmac;
            _hmacLength = hmacLength;
        }

        public static HmacCallback CallbackFromHmac<T>() where T : KeyedHashAlgorithm, new()
        {
            T algorithm = new T();
            return (key, data) =>
            {
                algorithm.Key = key;
                return algorithm.ComputeHash(data);
            };
        }

        /// <summary>
        /// Each call starts again at block 1, so repeated calls give the same bytes; CryptSharp's
        /// Pbkdf2 is a stream whose reads continue where the last one ended.
        /// </summary>
        public void Read(byte[] output)
        {
            for (int offset = 0, block = 1; offset < output.Length; offset += _hmacLength, block++)
            {
                //U1 = PRF(P, S || INT(i)), with i as four bytes, most significant first
                byte[] u = _hmac(_password, [.. _salt, (byte)(block >> 24), (byte)(block >> 16), (byte)(block >> 8), (byte)block]);
                byte[] t = (byte[])u.Clone();
                for (int j = 1; j < _iterations; j++)
                {
                    u = _hmac(_password, u);
                    for (int k = 0; k < t.Length; k++)
                    {
                        t[k] ^= u[k];
                    }
                }
                Buffer.BlockCopy(t, 0, output, offset, Math.Min(_hmacLength, output.Length - offset));
            }
        }
    }
}
