/*
 * Holds the login name and byte buffers used across one Srp login exchange. The constructor
 * preallocates PasswordHash, RandomKey and SessionKey at their fixed lengths, while KeyDatasB,
 * ClientKey and ServerKey start null until assigned.
 */
using System.Security.Cryptography;
using Formula.Security;
namespace Formula.Services.Platform.Sts
{
    public class SrpLoginPack
    {
        public const int PasswordHashLength = 32;
        public const int RandomKeyLength = 32;
        public const int SessionKeyLength = 64;
        public SrpLoginPack()
        {
            PasswordHash = new byte[PasswordHashLength];
            RandomKey = new byte[RandomKeyLength];
            SessionKey = new byte[SessionKeyLength]; // 64
        }
        public string LowerLoginName { get; set; }
        public byte[] PasswordHash { get; set; }
        /// <summary>
        /// KeyDatasB
        /// </summary>
        public byte[] KeyDatasB { get; set; }
        /// <summary>
        /// ClientRandomKey
        /// </summary>
        public byte[] RandomKey { get; set; }
        /// <summary>
        /// The setters accept arrays of any length, so the length constants hold only for the
        /// buffers made in the constructor.
        /// </summary>
        public byte[] SessionKey { get; set; }
        public byte[] ClientKey { get; set; }
        public byte[] ServerKey { get; set; }
    } // SrpLoginPack.cs
}
