using Formula.Agents.PririTro.Models;
using Formula.States.Data;
using Formula.Updaters.Data;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Update result plus the options the install ran with.
    /// </summary>
    public class GameInstallResult : GameStateResult
    {
        private readonly GameInstallationOptions _gameInstallationOptions;
    }
}
