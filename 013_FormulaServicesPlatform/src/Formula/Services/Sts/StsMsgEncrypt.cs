/*
 * Declares P/Invoke entry points into a native helper DLL for password hashing, key creation, RSA
 * encryption and server key and signature checks. Every function uses the cdecl convention and
 * returns an int status. SetLastError lets callers read the native error code through
 * Marshal.GetLastWin32Error right after a call. The DLL is resolved on the first call, so a
 * missing file surfaces then as a DllNotFoundException.
 */
using System.Runtime.InteropServices;

namespace Formula.Services.Sts
{
    internal static class StsMsgEncrypt
    {
        internal const string DllName = "StsMsgEncryptHelperMT.dll";

        /// <summary>
        /// Byte arrays are pinned and passed as pointers, so native writes land in the caller's
        /// arrays. digestBuffer has no size argument, so the caller must allocate it large enough.
        /// </summary>
        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int GetPasswordHash(byte[] account
            , byte[] password
            , byte[] digestBuffer);

        /// <summary>
        /// clientKeyLength is a uint array, so the native side can write a length back through its
        /// first element.
        /// </summary>
        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int CreateClientKey(byte[] clientKey
            , uint[] clientKeyLength
            , byte[] account
            , byte[] passwordHash // SHA256 사용
            , byte[] randomKey
            , uint randomKeySize
            , byte[] serverKey
            , uint serverKeyLength
            , byte[] sessionKey);

        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int CreateRandomKey(byte[] randomKey
            , uint randomKeySize);

        /// <summary>
        /// sessionKey and passwordHash are passed without lengths, unlike randomKey and serverKey.
        /// </summary>
        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int CreateSessionKey(byte[] sessionKey
            , byte[] account
            , byte[] passwordHash // SHA256 사용
            , byte[] randomKey
            , uint randomKeySize
            , byte[] serverKey
            , uint serverKeyLength);

        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int VerifyServerKeyData(byte[] serverKey
            , uint serverKeyLength
            , byte[] clientKey
            , uint clientKeyLength
            , byte[] sessionKey
            , uint sessionKeySize
            , byte[] randomKey
            , uint randomKeySize);

        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int CreateRsaEncryptData(byte[] targetBuffer
            , uint targetBufferSize
            , byte[] serverPublicKey
            , uint serverPublicKeySize
            , byte[] srcBuffer
            , uint srcBufferSize);

        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int VerifyServerSignature(byte[] serverPublicKey
            , uint serverPublicKeySize
            , byte[] serverSignature
            , uint serverSignatureSize
            , byte[] rootPublicKey
            , uint rootPublicKeySize);

        /// <summary>
        /// Unlike the others, this one is public and takes int sizes; the enclosing class is
        /// internal, so it stays hidden outside the assembly.
        /// </summary>
        [DllImport(DllName, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateEncryptKey(byte[] serverRandom
            , int serverRandomSize
            , byte[] clientRandom
            , int clientRandomSize
            , byte[] preMasterSecret
            , byte[] serverEncryptKey
            , byte[] clientEncryptKey);
    }
}
