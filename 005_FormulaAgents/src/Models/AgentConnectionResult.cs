/*
 * Wraps one AgentConnection, which may be null, and prints it through that value's ToString.
 */
namespace Formula.Agents.Models
{
    public class AgentConnectionResult
    {
        public AgentConnectionResult(AgentConnection agentConnection)
        {
            AgentConnection = agentConnection;
        }

        public AgentConnection AgentConnection { get; }

        public override string ToString()
        {
            return $"AgentConnection: {AgentConnection}";
        }
    }
}
