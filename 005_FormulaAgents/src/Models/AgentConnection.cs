/*
 * Three connection states; None is the default (0) value.
 */
namespace Formula.Agents.Models
{
    public enum AgentConnection
    {
        None,
        Connected,
        Disconnected
    }
}
