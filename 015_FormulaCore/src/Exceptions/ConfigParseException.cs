/*
 * Fatal error for a failed configuration parse, tagged with the ParseConfig code and carrying the
 * cause's message.
 */
using Formula.Core.Types;
using System;

namespace Formula.Core.Exceptions
{
    public class ConfigParseException : FatalException
    {
        #region Constructors

        public ConfigParseException(Exception e) : base(FatalExceptionCode.ParseConfig, e)
        {
        }

        #endregion Constructors
    }
}
