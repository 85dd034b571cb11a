/*
 * Sends messages to the box tool through the agent, tagging each with a tool code. The protected
 * constructor lets PurpleTalkSender reuse the same sending path with the talk code.
 */
using Formula.Domain;

using Formula.Agents.Models;

namespace ZalvoMex.Services.Agent
{
    public class PurpleBoxSender : IPurpleBoxSender
    {
        private readonly ILanleDorAgentService _lanleDorAgentService;
        /// <summary>
        /// Fixed for the instance; selects the tool the agent delivers each message to.
        /// </summary>
        private readonly string _purpleBoxCode ;

        public PurpleBoxSender(ILanleDorAgentService lanleDorAgentService) : this(lanleDorAgentService, PurpleBoxCode.Box)
        {
        }

        protected PurpleBoxSender(ILanleDorAgentService lanleDorAgentService, string purpleBoxCode)
        {
            _lanleDorAgentService = lanleDorAgentService;
            _purpleBoxCode = purpleBoxCode;
        }

        /// <summary>
        /// Answers the tool's getToken call.
        /// </summary>
        public void SendToken(string token)
        {
            Send(new PurpleBoxCommonMessage(PurpleBoxCommands.GetToken, token: token));
        }

        /// <summary>
        /// The agent's box protocol (PurpleBoxCommands) names no benchmark command.
        /// </summary>
        public void RunBenchmark(string appGroupCode)
        {
            throw new System.NotSupportedException("The box protocol has no benchmark command.");
        }

        protected void Send(PurpleBoxCommonMessage message)
        {
            // The agent's task is not awaited, so callers of Send cannot tell whether delivery
            // succeeded.
            _lanleDorAgentService.SendPurpleBoxMessageAsync(_purpleBoxCode, message);
        }
    }
}
