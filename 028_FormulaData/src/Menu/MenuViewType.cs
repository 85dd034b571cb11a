/*
 * Ways a menu is shown, Normal, Popup, Adorner, Page or OutLink; Normal is the default.
 */
namespace Formula.Data.Menu
{
    public enum MenuViewType
    {
        Normal,
        Popup,
        Adorner,
        Page,
        OutLink,
    }
}
