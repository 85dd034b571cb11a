namespace Formula.Data.Game
{
    /// <summary>
    /// How a game is uninstalled.
    /// </summary>
    public class GameUninstallConfig
    {
    }
}
