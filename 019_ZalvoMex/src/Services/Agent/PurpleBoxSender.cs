using Formula.Domain;

using Formula.Agents.Models;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Sends messages to the box tool through the agent.
    /// </summary>
    public class PurpleBoxSender : IPurpleBoxSender
    {
        private readonly ILanleDorAgentService _lanleDorAgentService;
        /// <summary>
        /// Code of the tool that messages go to.
        /// </summary>
        private readonly string _purpleBoxCode ;
    }
}
