namespace Formula.Data.Models
{
    /// <summary>
    /// specifies what agent to use for updating a registred game record
    /// </summary>
    public enum UpdateAgentType
    {
        /// <summary>
        /// does not implement a 3rd party agent, as opposed to <see cref="LanleDorUpdater"/>
        /// </summary>
        DefaultUpdater = 0,
        /// <summary>
        /// implements a 3rd party agent <see cref="Formula.Data.Services.Agent.ILanleDorUpdater"/>
        /// </summary>
        LanleDorUpdater = 1
    }
}
