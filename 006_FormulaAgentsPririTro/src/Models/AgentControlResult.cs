/*
 * Result holding a PurpleOnResponseCode and message; AgentControlType stays at its default until
 * assigned.
 */
namespace Formula.Agents.PririTro.Models
{
    public class AgentControlResult : ResultBase<PurpleOnResponseCode>
    {
        public AgentControlResult(PurpleOnResponseCode code, string message = null) : base(code, message)
        {
        }

        public AgentControlType AgentControlType { get; set; }
    }
}
