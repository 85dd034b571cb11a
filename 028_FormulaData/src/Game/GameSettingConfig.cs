namespace Formula.Data.Game
{
    /// <summary>
    /// Which game settings the launcher offers for a game.
    /// </summary>
    public class GameSettingConfig
    {
    }
}
