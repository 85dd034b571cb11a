/*
 * Menu groups from Main to Setting, plus Hide; None is zero.
 */
namespace Formula.Data.Menu
{
    public enum MenuGroup
    {
        None,
        Main,
        MyService,
        Game,
        GameService,
        Setting,
        Hide,
    }
}
