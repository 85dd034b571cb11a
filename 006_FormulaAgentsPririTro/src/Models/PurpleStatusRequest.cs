/*
 * Request with no fields, so it serializes as an empty JSON object; MessageIdsFromProxy maps
 * PurpleStatus to it.
 */
namespace Formula.Agents.PririTro.Models
{
    public class PurpleStatusRequest : RequestBase { }
}
