/*
 * Result holding a PurpleOnResponseCode in Status, Success when none is given; Code keeps the
 * value 1 set by the parameterless base constructor.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleStatusResult : ResultBase<PurpleOnResponseCode>
    {
        public PurpleStatusResult(PurpleOnResponseCode code = PurpleOnResponseCode.Success)
        {
            Status = code;
        }

        public PurpleOnResponseCode Status { get; }
    }
}
