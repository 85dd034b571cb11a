/*
 * Raised when a process could not be started. The message template is filled with the start info's
 * file name and arguments, which are blank when the info is null. The info itself is kept for
 * inspection.
 */
using System;
using System.Diagnostics;

namespace Formula.Core.Exceptions
{
    public sealed class ProcessNotStartedException : Exception
    {
        private const string DefaultMessage = "프로세스를 시작하지 못했습니다. FileName: {0}, Arguments: {1}";

        #region Properties

        public ProcessStartInfo Info { get; }

        #endregion Properties

        #region Constructors

        public ProcessNotStartedException(ProcessStartInfo info) : base(string.Format(DefaultMessage, info?.FileName, info?.Arguments))
        {
            Info = info;
        }

        #endregion Constructors
    }
}
