using System.Text;
using Xunit;

namespace Renmera.Encryption.Tests
{
    public class AESTests
    {
        [Fact]
        public void AES128EncryptAndDecryptMatchOpenssl()
        {
            byte[] key = Encoding.ASCII.GetBytes("test-key");
            //openssl enc -aes-128-cbc -K <first 16 bytes of sha256("test-key")> -iv 0... -base64, of the text as UTF-16LE
            string encrypted = "B3sxYq4JqX5S/LsfwftJvdE6owjfihz//N+t36fCv5g=";

            Assert.Equal(encrypted, DelphiAESCrypt.AES128Encrypt("Grüße aus Köln", key));
            Assert.Equal("Grüße aus Köln", DelphiAESCrypt.AES128Decrypt(encrypted, key));
        }

        [Fact]
        public void GetDbPasswordDecryptsWithTheLibrarysKey()
        {
            //openssl enc -aes-128-cbc -K <first 16 bytes of sha256 of DatabaseUser's key> -iv 0... -base64, of "Db-Pa55word" as UTF-16LE
            Assert.Equal("Db-Pa55word", DatabaseUser.GetDbPassword("4KQCpz/SRug9WGbVoBBB5ldGaHpwrbgm6xQoOqQjKeI="));
        }
    }
}
