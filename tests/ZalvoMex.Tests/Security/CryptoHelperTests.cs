using System;
using System.Security.Cryptography;
using System.Text;
using Formula.Security;
using Xunit;

namespace ZalvoMex.Tests.Security
{
    public class CryptoHelperTests
    {
        private const string Text = "launcher 설정 {\"a\":1}";

        [Theory]
        [InlineData(CryptType.AES128Encrypt, CryptType.AES128Decrypt, "key-of-any-length", "another-key-here")]
        [InlineData(CryptType.AES256Encrypt, CryptType.AES256Decrypt, "0123456789abcdef0123456789abcdef", "fedcba9876543210fedcba9876543210")]
        public void Aes_text_comes_back_with_its_key_and_not_with_another(CryptType encrypt, CryptType decrypt, string key, string wrongKey)
        {
            var cipher = CryptoHelper.Crypt(Text, key, encrypt);

            Assert.NotEqual(string.Empty, cipher);
            Assert.NotEqual(Text, cipher);
            Assert.Equal(Text, CryptoHelper.Crypt(cipher, key, decrypt));
            Assert.Equal(string.Empty, CryptoHelper.Crypt(cipher, wrongKey, decrypt));
        }

        [Fact]
        public void Rsa_text_opens_with_its_private_key_and_not_with_another()
        {
            string privateKey, otherPrivateKey, cipher;
            using (var rsa = new RSACryptoServiceProvider(1024))
            using (var other = new RSACryptoServiceProvider(1024))
            {
                privateKey = rsa.ToXmlString(true);
                otherPrivateKey = other.ToXmlString(true);
                cipher = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(Text), false));
            }

            Assert.Equal(Text, CryptoHelper.Crypt(cipher, privateKey, CryptType.RSA2048Decrypt));
            Assert.NotEqual(Text, CryptoHelper.Crypt(cipher, otherPrivateKey, CryptType.RSA2048Decrypt));
        }

        [Fact]
        public void A_key_of_the_wrong_size_gives_an_empty_result_not_an_exception()
        {
            Assert.Equal(string.Empty, CryptoHelper.Crypt(Text, "short", CryptType.AES256Encrypt));
        }
    }
}
