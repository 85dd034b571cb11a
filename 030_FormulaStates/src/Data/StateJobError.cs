/*
 * Describes a job failure by message, numeric code and exception. All three are optional, and the
 * code defaults to -1.
 */
using System;

namespace Formula.States.Data
{
    /// <summary>
    /// The error when the job is error
    /// </summary>
    public class StateJobError
    {
        #region Constructors

        public StateJobError(string message = null, int code = -1, Exception exception = null)
        {
            Message = message;
            Code = code;
            Exception = exception;
        }

        #endregion

        #region Properties

        public string Message { get; }
        public int Code { get; }
        public Exception Exception { get; }

        #endregion

        #region Fields

        /// <summary>
        /// Compared by reference in StateResult.HasError, so a new StateJobError() with the same
        /// default values is not Empty and still counts as an error.
        /// </summary>
        public static readonly StateJobError Empty = new StateJobError(null, -1, null);

        #endregion
    }
}
