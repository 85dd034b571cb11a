using System;
using System.Collections.Generic;

namespace Formula.Security
{
    /// <summary>
    /// This class is used to provide RSA encryption/decryption methods.
    /// </summary>
    public class RsaProvider : IDisposable
    {
        #region Constants

        private const int RsaKeySize = 2048;

        #endregion Constants

        #region Fields
        private bool _disposed;

        private RsaKeyPair _rsaKeyPair;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaProvider"/> class.
        /// </summary>
		public RsaProvider()
        {
            // A fresh 2048-bit pair is generated per instance, so a public key handed out by one
            // provider is only usable with that same object.
            var rsaKeyPair = CryptoHelper.GetRsaKeyPair(RsaKeySize);
            _rsaKeyPair = new RsaKeyPair(rsaKeyPair);
        }

        /// <summary>
        /// Gets the public key.
        /// </summary>
        /// <value>
        /// The public key.
        /// </value>
        public string PublicKey => _rsaKeyPair.PublicKey;

        #endregion Constructors

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposable">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposable)
        {
            // Guard makes repeated Dispose calls harmless.
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                // Dropping the reference releases the keys; after this, GetDecryptedToken and
                // PublicKey throw NullReferenceException rather than ObjectDisposedException.
                _rsaKeyPair = null;
            }

            _disposed = true;
        }

        #endregion IDisposable

        #region RSA

        /// <summary>
        /// Gets the decrypted token.
        /// </summary>
        /// <param name="encryptedData">The encrypted data.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">encryptedData</exception>
        public string GetDecryptedToken(IList<string> encryptedData)
        {
            if (encryptedData == null)
            {
                throw new ArgumentNullException(nameof(encryptedData));
            }
            string token = string.Empty;
            foreach (var data in encryptedData)
            {
                // Each chunk is decrypted independently with the private key, so every element
                // must be a separately encrypted block made with this instance's public key; a
                // chunk from another provider's key will not decrypt.
                var dataToken = CryptoHelper.DecryptRsa(data, _rsaKeyPair.KeyPair.Private);
                // Chunks are joined in list order, so the caller must pass them in the order they
                // were produced. An empty list yields an empty string.
                token += dataToken;
            }

            return token;
        }

        #endregion RSA
    }
}
