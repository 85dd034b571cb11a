using Formula.States.Jobs;

namespace Formula.States.Data
{
    /// <summary>
    /// The event when the job changed.
    /// </summary>
    public class StateJobChangedEvent : StateJobEventBase
    {
        #region Constructors

        /// <summary>
        /// Result is left null until completion, so the same event type can also report a change
        /// that is not a completion.
        /// </summary>
        internal StateJobChangedEvent(IStateJob stateJob, StateResult stateResult = null): base(stateJob)
        {
            Result = stateResult;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Result when the is job completed.
        /// If the value is null, the status would be something not IsCompleted.
        /// You can call <see cref="HasResult"/> to check it  
        /// </summary>
        public StateResult Result { get; }

        /// <summary>
        /// Sometime, the event is changed but the result will be provided in the next event. 
        /// <seealso cref="Result"/>
        /// </summary>
        public bool HasResult => Result != null; 

        #endregion
    }
}
