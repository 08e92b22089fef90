/*
 * Signals a malformed stored hash string or an unsupported algorithm during password verification.
 */
using System;

namespace Renmera.Encryption
{
    public class PasswordException : Exception
    {
        public PasswordException() : base()
        {

        }

        public PasswordException(string message) : base(message)
        {

        }
    }
}
