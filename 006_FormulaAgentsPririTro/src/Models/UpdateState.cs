/*
 * Update states numbered from 1, so None is 1 and Error is 4; 0 has no name.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum UpdateState
    {
        None = 1,
        Updating,
        Done,
        Error
    }
}
