/*
 * Encrypts text with a fixed 1024-bit RSA public key using OAEP padding and returns the result as
 * concatenated Base64 blocks. One lazily created, thread-safe instance is shared through Instance.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Formula.Infrastructure.Logging
{
    public class RSAEncrytor : IDisposable
    {
        private const string PublicKey = @"<RSAKeyValue><Modulus>mzcShtH1q0wDd/CxlGH7HwW6hh/CXHtCMdHCZabUHP0aFcxVajw1l8ObeL340dgrBWPO4INt3ClE89cY68AIDwIef1W7c4RcPNe5Ckpl2Vy6gPaK1hjbr1ugnG1FL/a1M6kaHmoM8wul6ac6VbX+aUIo3hLk/KLoeZwi9lGwsq0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const int KeySize = 1024;
        /// <summary>
        /// OAEP with SHA-1 takes 42 bytes of each 128-byte block, leaving 86 bytes of plaintext per
        /// block.
        /// </summary>
        private const int EncryptableBytes = KeySize / 8 - 42;
        /// <summary>
        /// Each 128-byte ciphertext becomes 172 Base64 characters: 130 / 3 = 43 groups, times 4.
        /// </summary>
        private const int EncryptedChunkBase64Length = ((KeySize / 8 + 2) / 3) * 4;
        private const bool DoOaepPadding = true;

        private static readonly Lazy<RSAEncrytor> _instance =
                new Lazy<RSAEncrytor>(() => new RSAEncrytor());
        public static RSAEncrytor Instance => _instance.Value;

        private readonly UnicodeEncoding _byteConverter;
        private bool _disposed;

        private RSACryptoServiceProvider _rsa;

        private RSAEncrytor()
        {
            _byteConverter = new UnicodeEncoding();
            _rsa = new RSACryptoServiceProvider(KeySize);
            // Only the modulus and exponent are loaded, so this object can encrypt but not
            // decrypt.
            _rsa.FromXmlString(PublicKey);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string EncryptMessage(string msg)
        {
            try
            {
                // UnicodeEncoding uses two bytes per character; for example, 100 characters give
                // 200 bytes, which means two full blocks plus 28 bytes, so three blocks and 516
                // output characters.
                byte[] bytes = _byteConverter.GetBytes(msg);
                byte[] chunk = new byte[EncryptableBytes];
                int fullChunkCount = bytes.Length / EncryptableBytes;
                int remainingBytes = bytes.Length % EncryptableBytes;
                // Capacity is set in advance from the block count so that the builder never has to
                // grow.
                StringBuilder encryptedMessage = new StringBuilder((fullChunkCount + (remainingBytes > 0 ? 1 : 0)) * EncryptedChunkBase64Length);

                for (int i = 0; i < fullChunkCount; i++)
                {
                    Buffer.BlockCopy(bytes, EncryptableBytes * i, chunk, 0, EncryptableBytes);
                    encryptedMessage.Append(Convert.ToBase64String(_rsa.Encrypt(chunk, DoOaepPadding)));
                }

                if (remainingBytes > 0)
                {
                    chunk = new byte[remainingBytes];
                    Buffer.BlockCopy(bytes, EncryptableBytes * fullChunkCount, chunk, 0, remainingBytes);
                    encryptedMessage.Append(Convert.ToBase64String(_rsa.Encrypt(chunk, DoOaepPadding)));
                }

                return encryptedMessage.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, including use after disposal, returns an error marker instead of
                // throwing, so that logging carries on.
                return $"[Encrypt Error - {ex.GetType().Name}: {ex.Message}]";
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _rsa?.Dispose();
                    _rsa = null;
                }
                _disposed = true;
            }
        }
    }
}
