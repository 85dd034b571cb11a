/*
 * An exception that pairs a message and optional inner exception with an installer error code.
 */
using System;

namespace Formula.Install
{
    public class InstallerException : Exception
    {

        public InstallerException(InstallerErrorCode installerErrorCode, string message, Exception exception = null)
            : base(message, exception)
        {
            InstallerErrorCode = installerErrorCode;
        }

        /// <summary>
        /// Set only by the constructor and read-only afterwards.
        /// </summary>
        public InstallerErrorCode InstallerErrorCode { get; }
    }
}
