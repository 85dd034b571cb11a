/*
 * Empty base type for the request models, which add their own JSON fields.
 */
namespace Formula.Agents.PririTro.Models
{
    public class RequestBase { }
}
