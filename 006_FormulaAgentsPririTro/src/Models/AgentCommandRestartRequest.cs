/*
 * Command request whose code is fixed to AgentCommandCode.Restart when constructed.
 */
namespace Formula.Agents.PririTro.Models
{
    public class AgentCommandRestartRequest : AgentCommandRequest
    {
        public AgentCommandRestartRequest()
        {
            Code = AgentCommandCode.Restart;
        }
    }
}
