/*
 * Base for fatal errors that pairs a FatalExceptionCode with the wrapped cause and copies its
 * message. The constructor is protected, so instances come only from subclasses.
 */
using Formula.Core.Types;
using System;

namespace Formula.Core.Exceptions
{
    public class FatalException : Exception
    {
        #region Properties

        public FatalExceptionCode FatalExceptionCode { get; }

        #endregion Properties

        #region Constructors

        protected FatalException(FatalExceptionCode fatalExceptionCode, Exception e) : base(e?.Message, e)
        {
            FatalExceptionCode = fatalExceptionCode;
        }

        #endregion Constructors
    }
}
