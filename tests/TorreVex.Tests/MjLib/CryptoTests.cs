using MjLib;
using Xunit;

namespace TorreVex.Tests.MjLib
{
    public class CryptoTests
    {
        [Fact]
        public void Aes128_RoundTripsUnderTheSameKey()
        {
            string cipher = Crypto.EncryptAES128("비밀 pass123!", "KEY-1");

            Assert.NotEqual("비밀 pass123!", cipher);
            Assert.Equal("비밀 pass123!", Crypto.DecryptAES128(cipher, "KEY-1"));
        }

        [Theory]
        [InlineData("")]                // nothing saved yet
        [InlineData(null)]
        [InlineData("not base64 ***")]  // a hand-edited setting
        [InlineData("AAAA")]            // Base64, but shorter than one block
        public void Aes128_DecryptGivesEmptyForEmptyOrGarbledInput(string cipher)
        {
            Assert.Equal("", Crypto.DecryptAES128(cipher, "KEY-1"));
        }

        [Fact]
        public void Hashes_AreLowercaseHexOfUtf8()
        {
            // The seed ADMIN password of the database is the SHA-256 of the empty string.
            Assert.Equal("e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855", Crypto.GetSHA256Hash(""));
            Assert.Equal("026d8d680a7997e97d9156857232eedb6012528d", Crypto.GetSHA1Hash("가나다"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Crypto.GetMD5Hash("abc"));
        }
    }
}
