/*
 * Holds the byte arrays and the login name used during an SRP login exchange.
 */
using System;
using System.Security.Cryptography;

namespace Formula.Services.Sts
{
    public class SrpLoginPack
    {
        public const int PasswordHashLength = 32;
        public const int RandomKeyLength = 32;
        public const int SessionKeyLength = 64;

        /// <summary>
        /// PasswordHash, RandomKey and SessionKey start zero-filled at 32, 32 and 64 bytes.
        /// KeyDatasB, ClientKey and ServerKey stay null until set, and the setters can replace any
        /// array with one of another length.
        /// </summary>
        public SrpLoginPack()
        {
            PasswordHash = new Byte[PasswordHashLength];
            RandomKey = new Byte[RandomKeyLength];
            SessionKey = new Byte[SessionKeyLength];
        }

        public string LowerLoginName { get; set; }
        public byte[] PasswordHash { get; set; }
        public byte[] KeyDatasB { get; set; }
        public byte[] RandomKey { get; set; }
        public byte[] SessionKey { get; set; }
        public byte[] ClientKey { get; set; }
        public byte[] ServerKey { get; set; }
    }
}
