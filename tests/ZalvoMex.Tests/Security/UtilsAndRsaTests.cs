using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Formula.Security;
using Xunit;
using BcBigInteger = Org.BouncyCastle.Math.BigInteger;

namespace ZalvoMex.Tests.Security
{
    public class UtilsAndRsaTests
    {
        [Fact]
        public void Rc4_keys_are_the_same_for_the_same_randoms_and_change_with_the_secret()
        {
            var server = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            var client = Enumerable.Range(100, 32).Select(i => (byte)i).ToArray();
            var secret = Enumerable.Range(7, 48).Select(i => (byte)(i * 3)).ToArray();

            Utils.CreateRC4EncryptKey(server, client, secret, out var serverKey1, out var clientKey1);
            Utils.CreateRC4EncryptKey(server, client, secret, out var serverKey2, out var clientKey2);
            secret[0] ^= 1;
            Utils.CreateRC4EncryptKey(server, client, secret, out var serverKey3, out var clientKey3);

            Assert.Equal(128, serverKey1.Length);
            Assert.Equal(128, clientKey1.Length);
            Assert.Equal(serverKey1, serverKey2);
            Assert.Equal(clientKey1, clientKey2);
            Assert.NotEqual(serverKey1, clientKey1);
            Assert.NotEqual(serverKey1, serverKey3);
            Assert.NotEqual(clientKey1, clientKey3);
            Assert.Throws<ArgumentNullException>(() => Utils.CreateRC4EncryptKey(server, null, secret, out _, out _));
        }

        [Fact]
        public void Both_raw_rsa_forms_encrypt_to_the_same_number_that_the_private_key_opens()
        {
            RSAParameters key;
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                key = rsa.ExportParameters(true);
            }
            // The server's key blob: length-prefixed little-endian exponent, then modulus.
            var exponent = Enumerable.Reverse(key.Exponent).ToArray();
            var modulus = Enumerable.Reverse(key.Modulus).ToArray();
            var blob = BitConverter.GetBytes((uint)exponent.Length).Concat(exponent)
                .Concat(BitConverter.GetBytes((uint)modulus.Length)).Concat(modulus).ToArray();
            var source = Enumerable.Range(1, 32).Select(i => (byte)(i * 7)).ToArray();

#pragma warning disable CS0618
            var legacy = Utils.EncryptDataByRSA(source, blob);
#pragma warning restore CS0618
            var standard = Utils.EncryptDataByRSAStandard(source, blob);

            // Both outputs are little-endian numbers; the private exponent must give the source back.
            var value = new BcBigInteger(1, Enumerable.Reverse(legacy).ToArray());
            Assert.Equal(new BcBigInteger(1, Enumerable.Reverse(standard).ToArray()), value);
            var opened = value.ModPow(new BcBigInteger(1, key.D), new BcBigInteger(1, key.Modulus)).ToByteArrayUnsigned();
            Assert.Equal(Enumerable.Reverse(source).ToArray(), opened);
        }

        [Fact]
        public void Url_safe_base64_round_trips_without_padding_or_plus_or_slash()
        {
            foreach (var data in new[] { new byte[] { 0xfb, 0xff, 0xbf, 0x3e }, new byte[] { 0xff, 0xfe, 0xfd, 0xfc, 0xfb } })
            {
                var encoded = Utils.Base64ForUrlEncode(data);

                Assert.DoesNotContain('=', encoded);
                Assert.DoesNotContain('+', encoded);
                Assert.DoesNotContain('/', encoded);
                Assert.Equal(data, Utils.Base64ForUrlDecode(encoded));
            }
            Assert.Equal("a?b~c", Encoding.UTF8.GetString(Utils.Base64ForUrlDecode(Utils.Base64ForUrlEncode("a?b~c"))));
            Assert.Throws<ArgumentNullException>(() => Utils.Base64ForUrlDecode(""));
        }
    }
}
