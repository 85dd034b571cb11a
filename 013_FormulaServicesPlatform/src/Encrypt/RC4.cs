/*
 * RC4 stream cipher. The constructor runs the key schedule into a 256-byte state, and every
 * Encrypt or Decrypt call draws keystream bytes from that same state, continuing where the
 * previous call stopped. XOR is its own inverse, so decrypting needs a fresh instance with the
 * same key, fed the data in the order it was encrypted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Formula.Services.Platform.Encrypt
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class RC4
    {
        private readonly byte[] _s;
        private int _i;
        private int _j;

        public RC4(byte[] key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // The key must be non-empty; a zero-length key makes the modulo in EncryptInitialize
            // throw.
            _s = EncryptInitialize(key);
        }

        private static void Swap(byte[] s, int i, int j)
        {
            var c = s[i];
            s[i] = s[j];
            s[j] = c;
        }

        /// <summary>
        /// Text is taken as UTF-16 bytes and the ciphertext is returned as Base64; Decrypt(string)
        /// reverses both steps.
        /// </summary>
        public string Encrypt(string data)
        {
            var encoding = Encoding.Unicode;
            return Convert.ToBase64String(Encrypt(encoding.GetBytes(data)));
        }

        public string Decrypt(string data)
        {
            return Encoding.Unicode.GetString(Encrypt(Convert.FromBase64String(data)));
        }

        public byte[] Encrypt(byte[] data)
        {
            return EncryptOutput(data)
                .ToArray();
        }

        public byte[] Decrypt(byte[] data)
        {
            return EncryptOutput(data)
                .ToArray();
        }

        private byte[] EncryptInitialize(byte[] key)
        {
            var s = Enumerable.Range(0, 256)
                .Select(i => (byte)i)
                .ToArray();

            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + key[i % key.Length] + s[i]) & 255;
                Swap(s, i, j);
            }

            return s;
        }

        private IEnumerable<byte> EncryptOutput(IEnumerable<byte> data)
        {
            // Select is lazy, so _i, _j and _s only advance when the result is enumerated; the
            // callers' ToArray forces that at once.
            return data.Select(b =>
            {
                _i = (_i + 1) & 255;
                _j = (_j + _s[_i]) & 255;
                Swap(_s, _i, _j);
                return (byte)(b ^ _s[(_s[_i] + _s[_j]) & 255]);
            });
        }
    }
}
