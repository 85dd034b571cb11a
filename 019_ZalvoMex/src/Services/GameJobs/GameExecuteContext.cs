/*
 * Carries what a game launch needs into the execute job: the game, through GameJobContext, plus
 * its arguments and its executable info. PcGameExecutor runs GameExeFileInfo.RunGameExe with
 * GameArgumentsInfo as its command line.
 */
using Formula.Services.Platform.Data;
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameExecuteContext : GameJobContext
    {
        private readonly GameArgumentsInfo _gameArgumentsInfo;

        private readonly GameExeFileInfo _gameExeFileInfo;

        private readonly AppConfigPurpleDataResult _appConfigPurpleDataResult;

        public GameExecuteContext(Formula.Data.Models.Game game, GameArgumentsInfo gameArgumentsInfo, GameExeFileInfo gameExeFileInfo,
            AppConfigPurpleDataResult appConfigPurpleDataResult) : base(game)
        {
            _gameArgumentsInfo = gameArgumentsInfo;
            _gameExeFileInfo = gameExeFileInfo;
            _appConfigPurpleDataResult = appConfigPurpleDataResult;
        }

        public GameArgumentsInfo GameArgumentsInfo => _gameArgumentsInfo;

        public GameExeFileInfo GameExeFileInfo => _gameExeFileInfo;
    }
}
