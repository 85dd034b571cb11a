/*
 * Regions numbered implicitly from 0, so NONE is the default value.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PririTroRegionType
    {
        NONE,
        GLOBAL,
        NCT,
        NCJ

    }

}
