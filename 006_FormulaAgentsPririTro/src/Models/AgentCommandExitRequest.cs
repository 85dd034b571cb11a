/*
 * Command request whose code is fixed to AgentCommandCode.Exit when constructed.
 */
namespace Formula.Agents.PririTro.Models
{
    public class AgentCommandExitRequest : AgentCommandRequest
    {
        public AgentCommandExitRequest()
        {
            Code = AgentCommandCode.Exit;
        }
    }
}
