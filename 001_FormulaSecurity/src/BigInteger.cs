using System;

namespace Formula.Security
{
    /// <summary>
    /// Non-negative big integer in the form Utils.EncryptDataByRSA uses: built from big-endian
    /// bytes, and getBytes returns big-endian bytes without leading zeros.
    /// </summary>
    internal class BigInteger
    {
        private readonly System.Numerics.BigInteger _value;

        public BigInteger(byte[] inData)
        {
            // Reversed to little-endian, with a zero byte on top so the value is never negative.
            var data = new byte[inData.Length + 1];
            for (int i = 0; i < inData.Length; i++)
            {
                data[i] = inData[inData.Length - 1 - i];
            }
            _value = new System.Numerics.BigInteger(data);
        }

        private BigInteger(System.Numerics.BigInteger value)
        {
            _value = value;
        }

        public BigInteger modPow(BigInteger exp, BigInteger n)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(_value, exp._value, n._value));
        }

        public byte[] getBytes()
        {
            var data = _value.ToByteArray();
            int length = data.Length;
            while (length > 1 && data[length - 1] == 0)
            {
                length--;
            }
            var result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = data[length - 1 - i];
            }
            return result;
        }
    }
}
