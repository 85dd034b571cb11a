/*
 * Subgroups Game, Store and Contents are numbered 1 to 3; None is 0.
 */
namespace Formula.Data.Menu
{
    public enum MenuSubGroup
    {
        None,
        Game = 1,
        Store,
        Contents,
    }
}
