/*
 * Tests Password through IPassword with xUnit. The first test checks a hash it has just made, both
 * for its text format and for accepting only the original password. The second feeds in a hash
 * computed with Python's hashlib from UTF-16LE bytes, salt bytes 1 to 24 and 1000 iterations. The
 * third checks that two bad hash strings throw PasswordException.
 */
using Xunit;

namespace Renmera.Encryption.Tests
{
    public class PasswordTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so no test shares this object's
        /// state with another.
        /// </summary>
        private readonly IPassword _password = new Password();

        [Fact]
        public void HashPasswordGivesAHashThatVerifiesOnlyTheSamePassword()
        {
            string hash = _password.HashPassword("correct horse");

            // The hash must have four colon-separated fields: the algorithm name, 100000
            // iterations, then two Base64 fields.
            Assert.Matches("^PBKDF2-HMAC-SHA-512:100000:[A-Za-z0-9+/=]+:[A-Za-z0-9+/=]+$", hash);
            Assert.True(_password.VerifyPassword(hash, "correct horse"));
            Assert.False(_password.VerifyPassword(hash, "wrong horse"));
        }

        [Fact]
        public void VerifyPasswordAcceptsAHashMadeOutsideThisCode()
        {
            //Python: hashlib.pbkdf2_hmac('sha512', 'correct horse'.encode('utf-16-le'), bytes(range(1, 25)), 1000, 64)
            string hash = "PBKDF2-HMAC-SHA-512:1000:AQIDBAUGBwgJCgsMDQ4PEBESExQVFhcY:J0JDvSumhms0uQgYInCBxtZ8LWmbs9MwvuutncdU3c6ow2cvnR72hR3iP6gkea/KlUN08iGzDMH+EXznZA43Wg==";

            Assert.True(_password.VerifyPassword(hash, "correct horse"));
        }

        [Fact]
        public void VerifyPasswordRejectsAMalformedHashOrAnotherAlgorithm()
        {
            // This string has only three fields, so it is malformed.
            Assert.Throws<PasswordException>(() => _password.VerifyPassword("PBKDF2-HMAC-SHA-512:1000:AQID", "correct horse"));
            // This string has four fields, but it names SHA-256 instead of SHA-512.
            Assert.Throws<PasswordException>(() => _password.VerifyPassword("PBKDF2-HMAC-SHA-256:1000:AQID:AQID", "correct horse"));
        }
    }
}
