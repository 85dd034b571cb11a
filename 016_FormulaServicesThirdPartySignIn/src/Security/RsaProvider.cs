/*
 * Keeps one freshly generated 2048-bit RSA pair for the life of an instance, publishes its public
 * half, and turns a list of ciphertext pieces back into one string with the private half. Dispose
 * drops the pair, after which PublicKey and GetDecryptedToken throw NullReferenceException.
 */
using System;
using System.Collections.Generic;

namespace Formula.Services.ThirdPartySignIn.Security
{
    internal class RsaProvider : IDisposable
    {
        private const int RsaKeySize = 2048;
        private bool _disposed;
        private RsaKeyPair _rsaKeyPair;

        public RsaProvider()
        {
            var keyPair = CryptoHelper.GetRsaKeyPair(RsaKeySize);
            _rsaKeyPair = new RsaKeyPair(keyPair);
        }

        public string PublicKey => _rsaKeyPair.PublicKey;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                _rsaKeyPair = null;
            }

            _disposed = true;
        }

        public string GetDecryptedToken(IList<string> encryptedData)
        {
            if (encryptedData == null)
            {
                throw new ArgumentNullException("encryptedData");
            }

            var decriptedToken = string.Empty;
            // PKCS#1 v1.5 with a 2048-bit key fits at most 245 plaintext bytes per block, so
            // longer text comes as several elements. These are joined in list order, an empty list
            // yields string.Empty, and any failing element throws.
            foreach (var token in encryptedData)
            {
                var draftToken = CryptoHelper.DecryptRsa(token, _rsaKeyPair.KeyPair.Private);
                decriptedToken += draftToken;
            }

            return decriptedToken;
        }
    }
}
