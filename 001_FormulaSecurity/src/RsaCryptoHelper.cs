using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.X509;

namespace Formula.Security
{
    public static partial class CryptoHelper
    {
        /// <summary>
        /// Get RSA public/private key pair. '2048' and '4096' are common key sizes
        /// </summary>
        /// <param name="keySize">Size of the key.</param>
        /// <returns>AsymmetricCipherKeyPair.</returns>
        /// <exception cref="System.ArgumentException">Key size must be greater than zero</exception>
        /// <example>
        ///  var keyPair = CryptoHelper.GetRsaKeyPair(2048);
        /// </example>
        public static AsymmetricCipherKeyPair GetRsaKeyPair(int keySize)
        {
            if (keySize <= 0)
            {
                throw new ArgumentException("Key size must be greater than zero");
            }

            var keyPairGenerator = new RsaKeyPairGenerator();
            keyPairGenerator.Init(new KeyGenerationParameters(new SecureRandom(), keySize));
            return keyPairGenerator.GenerateKeyPair();
        }

        /// <summary>
        /// Gets base64 encoded RSA private key
        /// </summary>
        /// <param name="keyPair">The key pair.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException">keyPair</exception>
        /// <example>
        /// var privateKey = CryptoHelper.GetRsaPrivateKey(keyPair);
        /// </example>
        public static string GetRsaPrivateKey(AsymmetricCipherKeyPair keyPair)
        {
            if (keyPair == null)
            {
                throw new ArgumentNullException("keyPair");
            }

            var privateKeyInfo = PrivateKeyInfoFactory.CreatePrivateKeyInfo(keyPair.Private);
            var serializedPrivateBytes = privateKeyInfo.ToAsn1Object().GetDerEncoded();
            return Convert.ToBase64String(serializedPrivateBytes);
        }

        /// <summary>
        /// Gets base64 encoded RSA public key
        /// </summary>
        /// <param name="keyPair">The key pair.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException">keyPair</exception>
        /// <example>
        ///  var publicKey = CryptoHelper.GetRsaPublicKey(keyPair);
        /// </example>
        public static string GetRsaPublicKey(AsymmetricCipherKeyPair keyPair)
        {
            if (keyPair == null)
            {
                throw new ArgumentNullException("keyPair");
            }

            var publicKeyInfo = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(keyPair.Public);
            var serializedPublicBytes = publicKeyInfo.ToAsn1Object().GetDerEncoded();
            return Convert.ToBase64String(serializedPublicBytes);
        }

        /// <summary>
        /// Decrypts RSA encoded data.
        /// </summary>
        /// <param name="encryptedData">The encrypted data.</param>
        /// <param name="key">The key.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException">encryptedData</exception>
        public static string DecryptRsa(string encryptedData, AsymmetricKeyParameter key)
        {
            if (string.IsNullOrEmpty(encryptedData))
            {
                throw new ArgumentNullException("encryptedData");
            }

            var encryptedBytes = Utils.Base64ForUrlDecode(encryptedData);
            var encryptEngine = new Pkcs1Encoding(new RsaEngine());
            encryptEngine.Init(false, key);
            return System.Text.Encoding.UTF8.GetString(encryptEngine.ProcessBlock(encryptedBytes, 0, encryptedBytes.Length));
        }
    }
}
