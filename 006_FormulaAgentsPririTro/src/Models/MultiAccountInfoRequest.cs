/*
 * Request for the multi-play account list; it carries nothing beyond RequestBase.
 */
namespace Formula.Agents.PririTro.Models
{
    public class MultiAccountInfoRequest : RequestBase
    {
    }
}
