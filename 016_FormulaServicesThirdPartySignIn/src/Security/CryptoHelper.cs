/*
 * Wraps Rijndael and RSA primitives in string-in, string-out helpers that carry ciphertext as
 * base64. Each AES encrypt/decrypt pair must agree on mode, padding, key bytes and IV, because
 * every call builds its own cipher from scratch. Apart from the null checks in
 * AES256Encrypt(byte[], byte[]), failures never throw. Every exception is caught and turned into a
 * sentinel instead: AES256Encrypt returns string.Empty and the other methods return null, so
 * callers must test for both. The RSA key handling lives in the other half of this partial class.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Formula.Services.ThirdPartySignIn.Security
{
    /// <summary>
    /// The aes.
    /// </summary>
    internal static partial class CryptoHelper
    {
        /// <summary>
        /// The create aes 256.
        /// </summary>
        /// <returns>
        /// The <see cref="RijndaelManaged"/>.
        /// </returns>
        public static RijndaelManaged CreateAES256()
        {
            // The IV is sixteen zero bytes, which matches what the AES256 methods use. GenerateKey
            // then replaces the key with 32 random bytes, and the caller must keep aes.Key to
            // decrypt anything later.
            var aes = new RijndaelManaged
            {
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                IV = new byte[16]
            };

            aes.GenerateKey();

            return aes;
        }

        /// <summary>
        /// Null arguments throw before the try, and every later failure ends in string.Empty.
        /// Setting Key resizes the cipher to the key's own length, so 16, 24 or 32 bytes are
        /// accepted and decide the AES variant, while any other length throws and is caught.
        /// </summary>
        public static string AES256Encrypt(byte[] plainData, byte[] key)
        {
            if (plainData == null)
            {
                throw new ArgumentNullException("plainData");
            }

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            try
            {
                using (var aes = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = key,
                    IV = new byte[16]
                })
                {
                    var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                    byte[] encryptedData;
                    using (var ms = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainData, 0, plainData.Length);
                        }

                        // ToArray must run only after the CryptoStream's using has closed, because
                        // closing writes the final PKCS7-padded block. ToArray still works on ms
                        // although closing the CryptoStream also closed it.
                        encryptedData = ms.ToArray();
                    }

                    // Padding always adds 1 to 16 bytes. For example, 5 plaintext bytes give 16
                    // ciphertext bytes and 24 base64 characters, while 16 bytes give 32 ciphertext
                    // bytes (a whole padding block) and 44 characters.
                    var x = Convert.ToBase64String(encryptedData);
                    return x;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Both strings become UTF-8 bytes, so a 32-character ASCII key gives a 32-byte AES-256
        /// key. A null plainText or key throws from GetBytes here, outside any try.
        /// </summary>
        public static string AES256Encrypt(string plainText, string key)
        {
            var plainData = System.Text.Encoding.UTF8.GetBytes(plainText);
            var pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);

            return AES256Encrypt(plainData, pwdBytes);
        }

        /// <summary>
        /// Reverses AES256Encrypt(string, string) with the same mode, padding and zero IV, using
        /// the UTF-8 bytes of key. Bad base64, a null argument, an unusable key length or a failed
        /// padding check (the usual result of a wrong key) all return null.
        /// </summary>
        public static string AES256Decrypt(string cipherText, string key)
        {
            try
            {
                using (var aes = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = System.Text.Encoding.UTF8.GetBytes(key),
                    IV = new byte[16]
                })
                {
                    var decryptor = aes.CreateDecryptor();
                    byte[] decryptedData;

                    using (var ms = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Write))
                        {
                            var encryptedData = Convert.FromBase64String(cipherText);
                            cryptoStream.Write(encryptedData, 0, encryptedData.Length);
                        }

                        // Decryption writes into ms the same way encryption does. The plaintext is
                        // complete, with its padding stripped, only once the CryptoStream has been
                        // disposed, and a padding error is thrown at that point.
                        decryptedData = ms.ToArray();
                    }

                    return System.Text.Encoding.UTF8.GetString(decryptedData);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The aes 128 decrypt.
        /// </summary>
        /// <param name="textToDecrypt">
        /// The text to decrypt.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string AES128Decrypt(string textToDecrypt, string key)
        {
            try
            {
                var rijndaelManaged = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    KeySize = 128,
                    BlockSize = 128
                };
                var encryptedData = Convert.FromBase64String(textToDecrypt);
                var pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                // The key is the UTF-8 bytes of key, cut or zero-filled to exactly 16 bytes. For
                // example, "abc" gives 3 bytes followed by 13 zeros, and a 20-character ASCII key
                // keeps only its first 16 bytes. AES128Encrypt derives the key the same way.
                var keyBytes = new byte[16];
                var len = pwdBytes.Length;
                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }

                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelManaged.Key = keyBytes;
                // The same 16 bytes also serve as the IV, so AES128Encrypt and this method must
                // keep deriving both in step.
                rijndaelManaged.IV = keyBytes;
                var transform = rijndaelManaged.CreateDecryptor();
                // One TransformFinalBlock call decrypts the whole input and strips the padding. An
                // input length that is not a multiple of 16, or bad padding, throws and yields
                // null.
                var plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                return System.Text.Encoding.UTF8.GetString(plainText);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The aes 128 encrypt.
        /// </summary>
        /// <param name="textToEncrypt">
        /// The text to encrypt.
        /// </param>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string AES128Encrypt(string textToEncrypt, string key)
        {
            try
            {
                var rijndaelManaged = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    KeySize = 128,
                    BlockSize = 128
                };
                var pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                var keyBytes = new byte[16];
                var len = pwdBytes.Length;

                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }

                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelManaged.Key = keyBytes;
                rijndaelManaged.IV = keyBytes;
                var transform = rijndaelManaged.CreateEncryptor();
                var plainText = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);
                // One call pads and encrypts everything; for example, 20 UTF-8 bytes become 32
                // ciphertext bytes and 44 base64 characters. A null textToEncrypt or key returns
                // null, because GetBytes runs inside the try.
                return Convert.ToBase64String(transform.TransformFinalBlock(plainText, 0, plainText.Length));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string RSA2048Decrypt(string decrypted, string privateKey)
        {
            try
            {
                // The parameter decrypted holds base64 ciphertext. After FromXmlString, the
                // imported key determines the size, not the 2048 passed here.
                var rsaProvider = new System.Security.Cryptography.RSACryptoServiceProvider(2048);
                // privateKey must be RSA key XML that includes the private parameters. This
                // differs from the base64 DER strings produced by GetRsaPrivateKey.
                rsaProvider.FromXmlString(privateKey);
                // Passing false selects PKCS#1 v1.5 padding rather than OAEP. Any failure,
                // including bad base64 or XML, returns null.
                var sourceBytesDec = rsaProvider.Decrypt(Convert.FromBase64String(decrypted), false);
                var sReturn = System.Text.Encoding.UTF8.GetString(sourceBytesDec);
                return sReturn;
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
