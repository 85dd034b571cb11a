/*
 * Declares a request type that adds no members of its own to RequestBase.
 */
namespace Formula.Agents.PririTro.Models
{
    public class PririTroControlRequest : RequestBase
    {
        public PririTroControlRequest()
        {
            
        }
    }
}
