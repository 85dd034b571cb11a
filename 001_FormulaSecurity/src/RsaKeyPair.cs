using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;

namespace Formula.Security
{
    /// <summary>
    /// This class is used to hold the public/private keys to encrypt/decrypt data
    /// using an asymmetric encryption algorithm (RSA).
    /// </summary>
    public class RsaKeyPair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyPair"/> class.
        /// </summary>
        /// <param name="keyPair">The key pair.</param>
        public RsaKeyPair(AsymmetricCipherKeyPair keyPair)
        {
            // The raw pair is kept because decryption uses its Private parameter directly rather
            // than the string form.
            KeyPair = keyPair;
            // Both string forms are computed once here; later changes to KeyPair through its
            // setter do not update PrivateKey or PublicKey.
            PrivateKey = CryptoHelper.GetRsaPrivateKey(keyPair);
            PublicKey = CryptoHelper.GetRsaPublicKey(keyPair);
        }

        /// <summary>
        /// Gets or sets the key pair.
        /// </summary>
        /// <value>
        /// The key pair.
        /// </value>
        public AsymmetricCipherKeyPair KeyPair { get; set; }

        /// <summary>
        /// Gets or sets the public key.
        /// </summary>
        /// <value>
        /// The public key.
        /// </value>
        public string PublicKey { get; set; }

        /// <summary>
        /// Gets or sets the private key.
        /// </summary>
        /// <value>
        /// The private key.
        /// </value>
        public string PrivateKey { get; set; }
    }
}
