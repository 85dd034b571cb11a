/*
 * Provides byte and string helpers: concatenation and random bytes, and a two-stage hash chain
 * that turns two random values and a premaster secret into two 128-byte keys. It also offers
 * modular-exponentiation RSA over a length-prefixed public key blob, a namespace lookup by
 * reflection, and Base64 serialisers. The serialisers share one format: each value is Base64 of
 * its UTF-8 bytes on its own line, with the final newline trimmed. The pointer variants copy that
 * text to unmanaged memory, and nothing keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Formula.Security
{
    public static class Utils
    {
        public static byte[] Combine(byte[] first, byte[] second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }
            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }
            byte[] ret = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        /// <summary>
        /// A size of 0 yields an empty array, and a negative size throws OverflowException when the
        /// array is allocated.
        /// </summary>
        public static byte[] GenerateRandomBytes(int byteSize)
        {
            var data = new byte[byteSize];
            var rnd = new RNGCryptoServiceProvider();
            rnd.GetBytes(data);
            return data;
        }

        /// <summary>
        /// Runs one hash chain twice. The first run builds a 48-byte master secret from the
        /// premaster secret and both randoms. The second builds a 288-byte key block from the
        /// master secret, which is cut into two 128-byte keys. Both peers must pass identical
        /// inputs for the keys to match.
        /// </summary>
        public static void CreateRC4EncryptKey(byte[] serverRandomKey, byte[] clientRandomKey, byte[] premasterSecret, out byte[] serverEncKeyData, out byte[] clientEncKeyData)
        {
            if (serverRandomKey == null)
            {
                throw new ArgumentNullException(nameof(serverRandomKey));
            }
            if (clientRandomKey == null)
            {
                throw new ArgumentNullException(nameof(clientRandomKey));
            }
            if (premasterSecret == null)
            {
                throw new ArgumentNullException(nameof(premasterSecret));
            }

            var MasterSecret = new byte[48];
            int i = 0;
            int loopLen = 0;
            int copyByte, copyCount, xorindex;
            do
            {
                // The buffer holds an i+1 byte prefix, then the premaster secret, client random
                // and server random. Each loop runs fewer than 26 passes, so i % 26 + 1 always
                // equals i + 1 and the buffer fills exactly. Pass 0 writes "B", pass 1 writes "CC"
                // and pass 2 writes "DDD".
                var data = new byte[premasterSecret.Length + serverRandomKey.Length + clientRandomKey.Length + i + 1];
                copyCount = i % 26 + 1;
                for (int j = 0; j < copyCount; j++)
                {
                    data[j] = (byte)('A' + copyCount);
                }
                copyByte = 0;
                copyByte += copyCount;
                Array.Copy(premasterSecret, 0, data, copyByte, premasterSecret.Length);
                copyByte += premasterSecret.Length;
                Array.Copy(clientRandomKey, 0, data, copyByte, clientRandomKey.Length);
                copyByte += clientRandomKey.Length;
                Array.Copy(serverRandomKey, 0, data, copyByte, serverRandomKey.Length);
                var hash = new SHA256Managed();
                var sha256 = hash.ComputeHash(data);
                // MD5 covers the premaster secret followed by the SHA-256 digest.
                var md5InputData = new byte[premasterSecret.Length + sha256.Length];
                Array.Copy(premasterSecret, md5InputData, premasterSecret.Length);
                Array.Copy(sha256, 0, md5InputData, premasterSecret.Length, sha256.Length);
                var md5 = new MD5CryptoServiceProvider();
                var md5Secret = md5.ComputeHash(md5InputData);
                // Each pass adds 16 bytes at offset 16 * i. 48 bytes take three passes, so the
                // clamp never trims and the loop stops at exactly the target length.
                xorindex = md5Secret.Length * i;
                copyCount = md5Secret.Length;
                if (MasterSecret.Length - loopLen < copyCount)
                {
                    copyCount = MasterSecret.Length - loopLen;
                }
                Array.Copy(md5Secret, 0, MasterSecret, xorindex, copyCount);
                i++;
                loopLen += copyCount;
            }
            while (loopLen != MasterSecret.Length);

            i = 0;
            loopLen = 0;
            // 288 bytes take 18 passes, from i = 0 to 17.
            const int KeyBlock = 288;
            var KeyBlockData = new byte[KeyBlock];

            do
            {
                var data = new byte[MasterSecret.Length + clientRandomKey.Length + serverRandomKey.Length + i + 1];
                copyCount = i % 26 + 1;
                for (int j = 0; j < copyCount; j++)
                {
                    data[j] = (byte)('A' + copyCount);
                }
                copyByte = 0;
                copyByte += copyCount;
                Array.Copy(MasterSecret, 0, data, copyByte, MasterSecret.Length);
                copyByte += MasterSecret.Length;
                // This stage appends the server random before the client random, the reverse of
                // the first stage. Swapping them changes every derived key.
                Array.Copy(serverRandomKey, 0, data, copyByte, serverRandomKey.Length);
                copyByte += serverRandomKey.Length;
                Array.Copy(clientRandomKey, 0, data, copyByte, clientRandomKey.Length);
                var hash = new SHA256Managed();
                var sha256 = hash.ComputeHash(data);
                var md5InputData = new byte[MasterSecret.Length + sha256.Length];
                Array.Copy(MasterSecret, md5InputData, MasterSecret.Length);
                Array.Copy(sha256, 0, md5InputData, MasterSecret.Length, sha256.Length);

                var md5 = new MD5CryptoServiceProvider();
                var md5Secret = md5.ComputeHash(md5InputData);
                xorindex = md5Secret.Length * i;
                copyCount = md5Secret.Length;
                if (KeyBlockData.Length - loopLen < copyCount)
                {
                    copyCount = KeyBlockData.Length - loopLen;
                }
                Array.Copy(md5Secret, 0, KeyBlockData, xorindex, copyCount);
                i++;
                loopLen += copyCount;
            }
            while (loopLen != KeyBlockData.Length);
            clientEncKeyData = new byte[128];
            serverEncKeyData = new byte[128];
            // The key block is laid out as 16 + 16 skipped bytes, the client key at 32..159 and
            // the server key at 160..287, which uses all 288 bytes.
            copyByte = 0;
            copyByte += 16;     // server mac secret
            copyByte += 16;     // client mac secret
            Array.Copy(KeyBlockData, copyByte, clientEncKeyData, 0, clientEncKeyData.Length);
            copyByte += clientEncKeyData.Length;
            Array.Copy(KeyBlockData, copyByte, serverEncKeyData, 0, serverEncKeyData.Length);
        }

        /// <summary>
        /// 서버에 맞춰 Little Endian Reverse방식 사용
        /// </summary>
        [Obsolete("https://jira.priravio.com/browse/PSD-11496 이유로 더 이상 사용하지 않습니다.")]
        public static byte[] EncryptDataByRSA(byte[] source, byte[] serverPublicKey)
        {
            // The key blob is a 4-byte little-endian exponent length E, then E exponent bytes,
            // then a 4-byte modulus length at offset 4 + E, then the modulus from 8 + E. For
            // example, E = 3 puts the modulus at offset 11. Data, exponent and modulus are
            // reversed before conversion, and the result is reversed after.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            // Cloned so that reversing leaves the caller's array untouched.
            byte[] nsourceData = (byte[])source.Clone();
            Array.Reverse(nsourceData);
            uint Exponnet = BitConverter.ToUInt32(serverPublicKey, 0);
            byte[] Exponnetdata = new byte[Exponnet];
            Array.Copy(serverPublicKey, 4, Exponnetdata, 0, Exponnetdata.Length);
            Array.Reverse(Exponnetdata);
            byte[] key = new byte[BitConverter.ToUInt32(serverPublicKey, (int)(4 + Exponnet))];
            Array.Copy(serverPublicKey, (int)(8 + Exponnet), key, 0, key.Length);
            Array.Reverse(key);

            BigInteger a = new BigInteger(nsourceData);
            BigInteger n = new BigInteger(key);
            BigInteger b = new BigInteger(Exponnetdata);
            byte[] outByte = a.modPow(b, n).getBytes();
            Array.Reverse(outByte);

            return outByte;
        }

        /// <summary>
        /// Little Endian으로 data 구분
        /// </summary>
        public static byte[] EncryptDataByRSAStandard(byte[] source, byte[] serverPublicKey)
        {
            // Uses the same blob layout, but System.Numerics.BigInteger reads bytes little-endian,
            // so nothing is reversed. ToByteArray returns data^exponent mod modulus in
            // little-endian order. Its length varies: it can be shorter than the modulus or carry
            // an extra zero sign byte.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            //복사후배열의 맨첫번째 항목에 0 을 붙여 양수로 표현
            byte[] nsourceData = new byte[source.Length + 1];
            // The spare byte stays zero at the highest index, which is the most significant one,
            // so a set top bit can't make the value negative. For example, {0x80} reads as -128,
            // while {0x80, 0x00} reads as 128. The exponent and modulus get the same spare byte.
            Array.Copy(source, 0, nsourceData, 0, source.Length);
            uint Exponnet = BitConverter.ToUInt32(serverPublicKey, 0);

            //복사후배열의 맨첫번째 항목에 0 을 붙여이 양수로 표현
            byte[] Exponnetdata = new byte[Exponnet + 1];//4byte데이터 값의 크기
            Array.Copy(serverPublicKey, 4, Exponnetdata, 0, Exponnet);
            uint key1 = BitConverter.ToUInt32(serverPublicKey, (int)(4 + Exponnet));
            
            //복사후배열의 맨첫번째 항목에 0 을 붙여이 양수로 표현
            byte[] key = new byte[key1 + 1];
            Array.Copy(serverPublicKey, (int)(8 + Exponnet), key, 0, key1);
            System.Numerics.BigInteger a = new System.Numerics.BigInteger(nsourceData);
            System.Numerics.BigInteger n = new System.Numerics.BigInteger(key);
            System.Numerics.BigInteger b = new System.Numerics.BigInteger(Exponnetdata);
            byte[] returnByte = System.Numerics.BigInteger.ModPow(a, b, n).ToByteArray();

            return returnByte;
        }

        /// <summary>
        /// Looks only at assemblies already loaded into the current AppDomain and compares
        /// namespaces case-sensitively. An assembly whose types fail to load makes GetTypes throw.
        /// </summary>
        public static bool IsNamespaceExist(string aNamespace)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                            .SelectMany(assembly => assembly.GetTypes())
                            .Where(type => type.Namespace == aNamespace)
                            .Any();
        }

        /// <summary>
        /// For example, ["a", "bc"] gives "YQ==\nYmM=". A null item throws, and Trim drops empty
        /// items at either end, so ["", "a"] gives "YQ==". StringListToString produces the same
        /// text.
        /// </summary>
        public static string StringListToBase64String(List<string> strList)
        {
            if (strList == null)
                return string.Empty;

            var text = string.Empty;
            foreach (var item in strList)
            {
                text += $"{EncodingBase64String(item)}\n";
            }
            return text.Trim();
        }
        /// <summary>
        /// Only values are encoded; keys stay raw and appear in enumeration order, so {"id": "7"}
        /// gives "id=Nw==". Values may end in '=' padding, so a reader must split each line at the
        /// first '='.
        /// </summary>
        public static string StringDictionaryToString(Dictionary<string, string> dic)
        {
            if (dic == null)
                return string.Empty;

            var strText = string.Empty;
            foreach (var item in dic)
            {
                strText += $"{item.Key}={EncodingBase64String(item.Value)}\n";
            }
            return strText.Trim();
        }
        /// <summary>
        /// Each long goes through ToString first, so 42 becomes "42" and then "NDI=".
        /// </summary>
        public static string LongDictionaryToString(Dictionary<string, long> dic)
        {
            if (dic == null)
                return string.Empty;

            var strText = string.Empty;
            foreach (var item in dic)
            {
                strText += $"{item.Key}={EncodingBase64String(item.Value.ToString())}\n";
            }
            return strText.Trim();
        }
        /// <summary>
        /// A null or empty dictionary gives IntPtr.Zero. Otherwise the text is copied to unmanaged
        /// memory in the platform's default character set, and the caller must free it with
        /// Marshal.FreeHGlobal.
        /// </summary>
        public static IntPtr StringDictionaryToStringPtr(Dictionary<string, string> dic)
        {
            var strText = StringDictionaryToString(dic);
            if (string.IsNullOrEmpty(strText))
                return IntPtr.Zero;

            return Marshal.StringToHGlobalAuto(strText);
        }

        public static IntPtr LongDictionaryToStringStr(Dictionary<string, long> dic)
        {
            var strText = LongDictionaryToString(dic);
            if (string.IsNullOrEmpty(strText))
                return IntPtr.Zero;

            return Marshal.StringToHGlobalAuto(strText);
        }

        /// <summary>
        /// Uses each item's ToString, which for an enum is its member name. A null item throws.
        /// </summary>
        public static string EnumListToString<T>(List<T> enumList)
        {
            if (enumList == null)
                return string.Empty;

            var text = string.Empty;
            foreach (var item in enumList)
            {
                text += $"{EncodingBase64String(item.ToString())}\n";
            }
            return text.Trim();
        }

        public static string StringListToString(List<string> strList)
        {
            if (strList == null)
                return string.Empty;

            var text = string.Empty;
            foreach (var item in strList)
            {
                text += $"{EncodingBase64String(item)}\n";
            }
            return text.Trim();
        }
        /// <summary>
        /// Unlike Base64Encode, this has no null guard, so null throws from GetBytes.
        /// </summary>
        public static string EncodingBase64String(string inputText)
        {
            var textArr = Encoding.UTF8.GetBytes(inputText);
            var text = Convert.ToBase64String(textArr);
            return text;
        }

        public static string Base64Encode(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return string.Empty;

            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            if (string.IsNullOrEmpty(base64EncodedData))
                return string.Empty;

            // Malformed Base64 throws FormatException, and bytes that aren't valid UTF-8 become
            // replacement characters.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        public static string Base64ForUrlEncode(string plainText)
        {
            // Strips padding and maps '+' to '-' and '/' to '_'. For example, "hi?" encodes to
            // "aGk/" and is returned as "aGk_". Null or empty text gives an empty string.
            return Base64Encode(plainText).Replace("=", string.Empty).Replace("+", "-").Replace("/", "_");
        }

        public static string Base64ForUrlEncode(byte[] data)
        {
            return Convert.ToBase64String(data).Replace("=", string.Empty).Replace("+", "-").Replace("/", "_");
        }

        /// <summary>
        /// A length remainder of 2 gets "==" and 3 gets "=", while 0 needs none. A remainder of 1
        /// can't be valid, so Convert throws FormatException. For example, "YQ" becomes "YQ==",
        /// which decodes to the byte of "a". Empty input also throws ArgumentNullException.
        /// </summary>
        public static byte[] Base64ForUrlDecode(string base64Data)
        {
            if (string.IsNullOrEmpty(base64Data))
                throw new ArgumentNullException(nameof(base64Data));

            var incoming = base64Data.Replace('_', '/').Replace('-', '+');
            switch (base64Data.Length % 4)
            {
                case 2: incoming += "=="; break;
                case 3: incoming += "="; break;
            }
            return Convert.FromBase64String(incoming);
        }
    }
}
