namespace Formula.States.Data
{
    /// <summary>
    /// Both flags default to false, so a job waits in the queue and sits beside any same pending
    /// job.
    /// </summary>
    public class StateJobConfig
    {
        #region Constructors

        public StateJobConfig(bool isForce = false, bool isReplace = false)
        {
            IsForce = isForce;
            IsReplace = isReplace;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Force channel to handle the job immediately.
        /// </summary>
        public bool IsForce { get; set; }

        /// <summary>
        /// Replace the same pending job
        /// </summary>
        public bool IsReplace { get; set; }

        #endregion
    }
}
