/*
 * Defines three outcomes for a requirement package: error, success or cancel. It also defines the
 * status provider behind IUpdateStatusProvider, which holds a log handler, progress context
 * manager, user context and game checker.
 */
using Formula.Data;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Game
{
    public enum RequirementPackageStatus
    {
        Error,
        Success,
        Cancel
    }

    public class UpdateStatusProvider : IUpdateStatusProvider
    {
        private readonly ILogHandler _logHandler;
        private readonly IProgressContextManager _progressContextManager;
        private readonly IGameUserContext _gameUserContext;
        private readonly IGameChecker _gameChecker;
    }
}
