/*
 * Build scope, Global or Area1; an unset value means Global.
 */
namespace Formula.Data.Game
{
    public enum GameGlobalBuildScope
    {
        Global,
        Area1,
    }
}
