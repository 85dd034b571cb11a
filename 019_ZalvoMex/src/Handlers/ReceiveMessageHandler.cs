using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.PurpleOn;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.Handlers {
    /// <summary>
    /// Handles Win32 window messages sent to the client and routes them to games, navigation, tray
    /// and web contents.
    /// </summary>
    public class ReceiveMessageHandler : IWin32MessageHandler {

        #region Private Constant Fields

        /// <summary>
        /// App group code that stands for every group rather than a single one.
        /// </summary>
        private const string AppGroupCodeAll = "all";

        #endregion

        #region Private Readonly Fields

        private readonly IGameChecker _gameChecker;
        private readonly IGameRequestService _gameRequestService;
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IPurpleOnService _purpleOnService;
        private readonly IWebContentsController _webContentsController;
        private readonly AppManager _appManager;
        private readonly ISystemTrayService _systemTrayService;

        #endregion

    }
}
