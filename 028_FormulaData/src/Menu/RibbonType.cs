/*
 * Enumerates ribbon kinds; None is zero, the default for unset fields.
 */
namespace Formula.Data.Menu
{
    public enum RibbonType
    {
        None = 0,
        Soon = 1,
        Dday = 2,
        CBT  = 3,
        OBT  = 4,
        Beta = 5,
    }
}
