/*
 * Encrypts and decrypts text with AES in CBC mode with PKCS7 padding, and decrypts RSA, passing
 * ciphertext around as Base64. Crypt is the public entry: it passes the text, key and CryptType to
 * CryptCore, which dispatches to one private routine. Each routine wraps any failure in a
 * CryptoException holding the input and the operation. CryptCore logs that exception through the
 * optional handler and returns an empty string, and Crypt then repeats the call once. Every
 * routine builds its own cipher object, so calls share no state.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Web;

namespace Formula.Security
{
    public static partial class CryptoHelper
    {
        /// <summary>
        /// Returns a provider with a freshly generated 32-byte key and a 16-byte IV, and the caller
        /// owns and disposes it. GenerateKey runs after KeySize is set, which is what makes the key
        /// 32 bytes.
        /// </summary>
        public static RijndaelManaged CreateAES256()
        {
            var provider = new RijndaelManaged
            {
                KeySize = 256,
                BlockSize = 128,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                IV = new byte[16]
            };
            provider.GenerateKey();
            return provider;
        }
        /// <summary>
        /// Assigning Key resets KeySize to the key's length, so keys of 16, 24 or 32 bytes are
        /// accepted. Any other length throws inside the try and surfaces as a CryptoException. Null
        /// arguments are rejected before the try, so they are not wrapped.
        /// </summary>
        public static string AES256Encrypt(byte[] plainData, byte[] key)
        {
            if (plainData == null)
            {
                throw new ArgumentNullException(nameof(plainData));
            }
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            try
            {
                using (RijndaelManaged _rijAlg = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = key,
                    IV = new byte[16]
                })
                {
                    var encryptor = _rijAlg.CreateEncryptor(_rijAlg.Key, _rijAlg.IV);
                    byte[] encArray = null;
                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        // Disposing the CryptoStream flushes the final padded block, so ToArray
                        // must come after this block. Output rounds up to the next 16-byte
                        // multiple: 5 bytes give 16, and 16 bytes give 32 because a whole padding
                        // block is added.
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            csEncrypt.Write(plainData, 0, plainData.Length);
                        }
                        encArray = msEncrypt.ToArray();
                    }

                    return Convert.ToBase64String(encArray);
                }

            }
            catch (Exception ex)
            {
                throw new CryptoException(ex, plainData.ToString(), CryptType.AES256Encrypt);
            }
        }

        /// <summary>
        /// The key string's UTF-8 bytes are used as the key, so it must encode to 16, 24 or 32
        /// bytes, for example 32 ASCII characters. A null argument throws here, outside any try,
        /// and reaches CryptCore's general catch.
        /// </summary>
        static string AES256Encrypt(string plainText, string key)
        {
            byte[] plainData = Encoding.UTF8.GetBytes(plainText);
            byte[] keyData = Encoding.UTF8.GetBytes(key);
            return AES256Encrypt(plainData, keyData);
        }

        /// <summary>
        /// Mirrors AES256Encrypt with the same key rules and IV. Base64 decoding happens inside the
        /// try, so malformed input, a bad key length or bad padding all become a CryptoException
        /// holding the cipher text.
        /// </summary>
        static string AES256Decrypt(string cipherText, string key)
        {
            try
            {
                using (RijndaelManaged _rijAlg = new RijndaelManaged
                {
                    KeySize = 256,
                    BlockSize = 128,
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    Key = Encoding.UTF8.GetBytes(key),
                    IV = new byte[16]
                })
                {
                    var encryptor = _rijAlg.CreateDecryptor();
                    byte[] decrypData = null;
                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        // Padding is checked and removed when this stream is disposed at the end
                        // of the block.
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            var buffer = Convert.FromBase64String(cipherText);
                            csEncrypt.Write(buffer, 0, buffer.Length);
                        }
                        decrypData = msEncrypt.ToArray();
                    }

                    return Encoding.UTF8.GetString(decrypData);
                }
            }
            catch (Exception ex)
            {
                throw new CryptoException(ex, cipherText, CryptType.AES256Decrypt);
            }
        }

        static string AES128Decrypt(string textToDecrypt, string key)
        {
            try
            {
                RijndaelManaged rijndaelCipher = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    KeySize = 128,
                    BlockSize = 128
                };

                byte[] encryptedData = Convert.FromBase64String(textToDecrypt);
                byte[] pwdBytes = Encoding.UTF8.GetBytes(key);
                // Fits the UTF-8 key bytes to 16: "abc" gives 3 bytes followed by 13 zeros, and a
                // 20-byte key keeps its first 16. The same 16 bytes also become the IV, so only
                // the identical key string decrypts.
                byte[] keyBytes = new byte[16];
                int len = pwdBytes.Length;
                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }
                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelCipher.Key = keyBytes;
                rijndaelCipher.IV = keyBytes;
                // One call processes the whole buffer and strips the padding. An input length that
                // isn't a multiple of 16 throws, and the exception is wrapped below.
                byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                return Encoding.UTF8.GetString(plainText);
            }
            catch (Exception ex)
            {
                throw new CryptoException(ex, textToDecrypt, CryptType.AES128Decrypt);
            }
        }

        /// <summary>
        /// Uses the same key fitting and key-as-IV as AES128Decrypt. "hello" (5 bytes) pads to one
        /// 16-byte block, which is 24 Base64 characters.
        /// </summary>
        static string AES128Encrypt(string textToEncrypt, string key)
        {
            try
            {
                RijndaelManaged rijndaelCipher = new RijndaelManaged
                {
                    Mode = CipherMode.CBC,
                    Padding = PaddingMode.PKCS7,
                    KeySize = 128,
                    BlockSize = 128
                };

                byte[] pwdBytes = Encoding.UTF8.GetBytes(key);
                byte[] keyBytes = new byte[16];
                int len = pwdBytes.Length;
                if (len > keyBytes.Length)
                {
                    len = keyBytes.Length;
                }
                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelCipher.Key = keyBytes;
                rijndaelCipher.IV = keyBytes;
                ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
                byte[] textBytes = Encoding.UTF8.GetBytes(textToEncrypt);
                return Convert.ToBase64String(transform.TransformFinalBlock(textBytes, 0, textBytes.Length));
            }
            catch (Exception ex)
            {
                throw new CryptoException(ex, textToEncrypt, CryptType.AES128Encrypt);
            }
        }

        /// <summary>
        /// Loading the XML key replaces the 2048-bit key made by the constructor, so the XML must
        /// carry the private parameters. Passing false selects PKCS#1 v1.5 padding rather than
        /// OAEP.
        /// </summary>
        static string RSA2048Decrypt(string decrypted, string privateKey)
        {
            try
            {
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider(2048);
                RSA.FromXmlString(privateKey);
                byte[] DecryptedData = RSA.Decrypt(Convert.FromBase64String(decrypted), false);
                return System.Text.Encoding.UTF8.GetString(DecryptedData);
            }
            catch (Exception ex)
            {
                throw new CryptoException(ex, decrypted, CryptType.RSA2048Decrypt);
            }
        }

        /// <summary>
        /// Never throws for cipher failures. An empty first result triggers exactly one retry with
        /// the same arguments, and that result is returned even if it is empty. So a failing input
        /// is logged twice, and a decryption that yields an empty string also runs twice.
        /// </summary>
        public static string Crypt(string text, string key, CryptType cryptType, Formula.Services.Log.Handlers.ILogHandler logHandler = null)
        {
            var text1 = CryptCore(text, key, cryptType, logHandler);
            if (string.IsNullOrEmpty(text1))
            {
                text1 = CryptCore(text, key, cryptType, logHandler);
            }

            return text1;
        }

        public static string GetSha256String(string text)
        {
            using (var hasher = new SHA256Managed())
            {
                // The 32-byte digest always gives 44 Base64 characters ending in '='. UrlEncode
                // writes that '=' as %3d, along with any '+' or '/', so the output length varies.
                // Null text throws.
                var str = HttpUtility.UrlEncode(Convert.ToBase64String(hasher.ComputeHash(Encoding.UTF8.GetBytes(text))));
                return str;
            }
        }

        /// <summary>
        /// CryptoExceptions are logged with their own CryptType and OriginalText. Other exceptions,
        /// such as NotSupportedException for an undefined enum value or a null text in the AES256
        /// string overload, are logged with the raw text. Either way the result is an empty string,
        /// and with no logHandler the failure leaves no trace.
        /// </summary>
        static string CryptCore(string text, string key, CryptType cryptType, Formula.Services.Log.Handlers.ILogHandler logHandler = null)
        {
            string result;
            try
            {
                switch (cryptType)
                {
                    case CryptType.AES128Decrypt:
                        result = AES128Decrypt(text, key);
                        break;
                    case CryptType.AES128Encrypt:
                        result = AES128Encrypt(text, key);
                        break;
                    case CryptType.AES256Encrypt:
                        result = AES256Encrypt(text, key);
                        break;
                    case CryptType.AES256Decrypt:
                        result = AES256Decrypt(text, key);
                        break;
                    case CryptType.RSA2048Decrypt:
                        result = RSA2048Decrypt(text, key);
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return result;
            }
            catch (CryptoException ex)
            {
                var prop = new Services.Log.Models.StringProps();
                prop.Add("CryptType", ex.CryptType.ToString());
                prop.Add("OriginalText", ex.OriginalText);
                logHandler?.WriteException(ex, "CryptError", prop, Services.Log.Enums.LogType.Essential);
            }
            catch (Exception ex)
            {
                var prop = new Services.Log.Models.StringProps();
                prop.Add("CryptType", cryptType.ToString());
                prop.Add("text", text);
                logHandler?.WriteException(ex, "CryptError", prop, Services.Log.Enums.LogType.Essential);
            }

            return string.Empty;
        }
    }
}
