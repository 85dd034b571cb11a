namespace Formula.Data.Game
{
    /// <summary>
    /// An uninstall registry entry of a game.
    /// </summary>
    public class UninstallRegistryConfig
    {
    }
}
