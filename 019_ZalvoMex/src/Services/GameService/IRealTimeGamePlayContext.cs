using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Services.GameService
{
    /// <summary>
    /// Real-time play state pushed by the platform for each game and user.
    /// </summary>
    public interface IRealTimeGamePlayContext
    {
        /// <summary>
        /// The user's dimmed state for the game: null when none is known, 0 when available.
        /// </summary>
        uint? IsNiceChartDimmedUser(string gameId, IPurpleUser user);
    }
}
