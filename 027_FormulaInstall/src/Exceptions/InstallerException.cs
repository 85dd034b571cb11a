/*
 * Pairs an InstallerErrorCode with the message so callers can tell a missing installer from an
 * unsupported one.
 */
using System;

namespace Formula.Install.Exceptions
{
    public class InstallerException : Exception
    {
        public InstallerException(InstallerErrorCode installerErrorCode, string message, Exception exception = null)
            : base(message, exception)
        {
            InstallerErrorCode = installerErrorCode;
        }

        public InstallerErrorCode InstallerErrorCode { get; }
    }
}
