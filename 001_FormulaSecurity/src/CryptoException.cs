/*
 * Carries the input text and the operation that failed, so CryptoHelper's dispatcher can log both
 * before it swallows the error.
 */
using System;

namespace Formula.Security
{
    public class CryptoException : Exception
    {
        public CryptoException(string originalText, CryptType cryptType)
        {
            this.OriginalText = originalText;
            this.CryptType = cryptType;
        }
        /// <summary>
        /// Takes the inner exception's message, or the default message when innerException is null.
        /// </summary>
        public CryptoException(Exception innerException, string originalText, CryptType cryptType) :
            base(innerException?.Message, innerException)
        {
            this.OriginalText = originalText;
            this.CryptType = cryptType;
        }
        public string OriginalText { get; }
        public CryptType CryptType { get; }
    }
}
