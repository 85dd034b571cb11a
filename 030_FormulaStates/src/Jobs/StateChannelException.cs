/*
 * Exception for channel processing errors; the constructor that wraps an inner exception also
 * records the job it concerns.
 */
using System;

namespace Formula.States.Jobs
{
    public class StateChannelException : Exception
    {
        #region Properties

        public IWorkableJob SubjectJob { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// With this constructor SubjectJob stays null.
        /// </summary>
        public StateChannelException(string message)
            : base(message)
        { }

        public StateChannelException(Exception ex, IWorkableJob stateJob)
            : base("StateChannel 처리 도중 오류가 발생 되었습니다.", ex)
        {
            // The wrapping constructor refuses a null job.
            SubjectJob = stateJob ?? throw new ArgumentNullException(nameof(stateJob));
        }

        #endregion
    }
}
