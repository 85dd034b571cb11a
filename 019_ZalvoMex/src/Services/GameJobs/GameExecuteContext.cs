using Formula.Services.Platform.Data;
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Everything needed to launch one game: arguments, executable, and config data.
    /// </summary>
    public class GameExecuteContext : GameJobContext
    {
        private readonly GameArgumentsInfo _gameArgumentsInfo;

        private readonly GameExeFileInfo _gameExeFileInfo;

        private readonly AppConfigPurpleDataResult _appConfigPurpleDataResult;
    }
}
