/*
 * Agent control actions numbered from 1: Start is 1 and Close is 2.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum AgentControlType
    {
        Start = 1,
        Close
    }
}
