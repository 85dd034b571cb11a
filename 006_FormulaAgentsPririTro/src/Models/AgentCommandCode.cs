/*
 * Agent command codes numbered from 1, so Start is 1, Exit 2 and Restart 3.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum AgentCommandCode
    {
        Start = 1,
        Exit,
        Restart
    }
}
