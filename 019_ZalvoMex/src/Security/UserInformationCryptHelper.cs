/*
 * Static state for user-information cryptography: a logger, the current and previous keys, and
 * entropy bytes.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Security
{
    public static class UserInformationCryptHelper
    {
        private static ILogHandler _logHandler;
        private static string _encryptKey;
        private static string _oldEncryptKey;
        private static byte[] _entropyBase;
    }
}
