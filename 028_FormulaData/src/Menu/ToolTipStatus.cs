/*
 * Defines two tooltip visibility states, with Collapse as the zero default.
 */
namespace Formula.Data.Menu
{
    public enum TooltipStatus
    {
        Collapse = 0,
        Visible = 1
    }
}
