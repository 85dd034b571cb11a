/*
 * Imports the native message encryption helper through P/Invoke: password hashing, random and
 * session key creation, client key creation, server key and signature checks, RSA encryption and
 * encrypt key derivation. Each import uses Cdecl and returns an int, and takes byte arrays that
 * the caller allocates, with their lengths passed beside them. SetLastError is set on each one, so
 * Marshal.GetLastWin32Error can be read right after a call.
 */
using System.Runtime.InteropServices;

namespace Formula.Services.Platform.Sts
{
    internal static class StsMsgEncrypt
    {
        /// <summary>
        /// The runtime resolves this library on the first call to any import, and if it can't be
        /// loaded that call throws DllNotFoundException.
        /// </summary>
        internal const string DllName = "StsMsgEncryptHelperMT.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int GetPasswordHash(byte[] account, byte[] password, byte[] digestBuffer);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int CreateSessionKey(byte[] sessionKey, byte[] account, byte[] passwordHash, byte[] randomKey, uint randomKeySize, byte[] serverKey, uint serverKeyLength);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int CreateRandomKey(byte[] randomKey, uint randomKeySize);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int VerifyServerKeyData(byte[] serverKey, uint serverKeyLength, byte[] clientKey, uint clientKeyLength, byte[] sessionKey, uint sessionKeySize, byte[] randomKey, uint randomKeySize);

        /// <summary>
        /// clientKeyLength is a uint array, and a blittable array is pinned and passed as a
        /// pointer, so any value the native code writes there can be seen by the caller.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int CreateClientKey(byte[] clientKey, uint[] clientKeyLength, byte[] account, byte[] passwordHash, byte[] randomKey, uint randomKeySize, byte[] serverKey, uint serverKeyLength, byte[] sessionKey);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int CreateRsaEncryptData(byte[] targetBuffer, uint targetBufferSize, byte[] serverPublicKey, uint serverPublicKeySize, byte[] srcBuffer, uint srcBufferSize);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        internal static extern int VerifyServerSignature(byte[] serverPublicKey, uint serverPublicKeySize, byte[] serverSignature, uint serverSignatureSize, byte[] rootPublicKey, uint rootPublicKeySize);

        /// <summary>
        /// Takes its sizes as int, where the other imports take uint lengths.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int CreateEncryptKey(
            byte[] serverRandom,
            int serverRandomSize,
            byte[] clientRandom,
            int clientRandomSize,
            byte[] preMasterSecret,
            byte[] serverEncryptKey,
            byte[] clientEncryptKey);
    }
}
