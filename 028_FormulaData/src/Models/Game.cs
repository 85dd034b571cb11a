namespace Formula.Data.Models
{
    /// <summary>
    /// A game as the updater works on it: its update server settings, install path and language
    /// pak come from UpdateInfo; GameId is the update server's id for it.
    /// </summary>
    public class Game : global::Formula.Data.Game.UpdateInfo
    {
        public string GameId
        {
            get => UpdateServerGameId;
            set => UpdateServerGameId = value;
        }

        /// <summary>
        /// A global version the update check must reach instead of the server's; 0 means none.
        /// </summary>
        public int ForceGlobalVersion { get; set; }
    }
}
