using Formula.Core.Handlers;
using Formula.Core.Types;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.UpdateSystem;
using Formula.Updaters.Data;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Install
{
    /// <summary>
    /// Works out install sizes and disk space. Calls time out after DefaultTimeout seconds, and the
    /// update service is retried up to 3 times.
    /// </summary>
    public class GameInstallService : IGameInstallService
    {
        private const int DefaultTimeout = 10;

        private const int UpdateSystemReconnectCountLimit = 3;        

        private readonly ILogHandler _logHandler;

        private readonly IPurpleDataManager _purpleDataManager;

        private readonly IUpdateInfoChecker _updateInfoChecker;
    }
}
