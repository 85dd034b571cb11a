/*
 * Command request whose code is fixed to AgentCommandCode.Start when constructed.
 */
namespace Formula.Agents.PririTro.Models
{
    public class AgentCommandStartRequest : AgentCommandRequest
    {
        public AgentCommandStartRequest()
        {
            Code = AgentCommandCode.Start;
        }
    }
}
