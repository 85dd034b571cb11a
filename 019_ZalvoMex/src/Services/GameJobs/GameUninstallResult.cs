using ZalvoMex.Exceptions;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Uninstall result, with the exception when uninstall failed.
    /// </summary>
    public class GameUninstallResult : GameStateResult
    {
        private readonly GameUninstallException _gameUninstallException;
    }
}
