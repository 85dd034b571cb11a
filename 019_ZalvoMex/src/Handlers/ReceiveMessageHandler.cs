/*
 * Dispatches the launcher's Win32 window messages to its services. The foreground and push-command
 * messages only log and call Normalize on the system tray service. The run-update message carries
 * a game pod number in wParam, and it sends a pod check request when the game checker reports that
 * pod as installed. WM_COPYDATA carries the argument text of a second start; that text is read
 * from the COPYDATASTRUCT at lParam, split into lines and handed to the app manager. Each handled
 * message is logged first, and any other message code passes through the switch without effect.
 */
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.PurpleOn;
using ZalvoMex.Services.WebService;
using System;
using System.Runtime.InteropServices;
using Formula.Data.Game;
using ZalvoMex.Models;
using Formula.Core.Helpers.Win32;

namespace ZalvoMex.Handlers {
    public class ReceiveMessageHandler : IWin32MessageHandler {

        #region Private Constant Fields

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

        public ReceiveMessageHandler(
            IGameChecker gameChecker,
            IGameRequestService gameRequestService,
            ILogHandler logHandler,
            INavigationViewContext navigationViewContext,
            IPurpleOnService purpleOnService,
            IWebContentsController webContentsController,
            AppManager appManager,
            ISystemTrayService systemTrayService) {
            _gameChecker = gameChecker;
            _gameRequestService = gameRequestService;
            _logHandler = logHandler;
            _navigationViewContext = navigationViewContext;
            _purpleOnService = purpleOnService;
            _webContentsController = webContentsController;
            _appManager = appManager;
            _systemTrayService = systemTrayService;
        }

        #region Methods --> Public

        /// <summary>
        /// Every window message arrives here; only the launcher's own ones and WM_COPYDATA (the
        /// arguments a second start of the launcher sends) are acted on.
        /// </summary>
        public void ReceiveMessage(Win32MessageCode messageCode, IntPtr wParam, IntPtr lParam) {
            switch (messageCode) {
                case Win32MessageCode.WM_USER_SET_FOREGROUND:
                    _logHandler.WriteLog($"[{nameof(ReceiveMessage)}] {messageCode}");
                    _systemTrayService.Normalize();
                    break;
                case Win32MessageCode.WM_USER_RUN_UPDATE:
                    // wParam carries the game pod whose update was asked for.
                    GamePods gamePod = (GamePods)wParam.ToInt32();
                    _logHandler.WriteLog($"[{nameof(ReceiveMessage)}] {messageCode} {gamePod}");
                    // A wParam that names no GamePods member still casts without error and reaches
                    // the checker as that number. A pod the checker reports as not installed gets
                    // no request.
                    if (_gameChecker.CheckInstallation(gamePod)) {
                        _gameRequestService.Request(new GamePodsCheckRequest(gamePod, null));
                    }
                    break;
                case Win32MessageCode.WM_USER_PUSHCOMMAND:
                    // This message carries no data of its own: the URI that is logged is whatever
                    // the navigation context holds when the message arrives.
                    _logHandler.WriteLog($"[{nameof(ReceiveMessage)}] {messageCode} {_navigationViewContext.PushCommandUri}");
                    _systemTrayService.Normalize();
                    break;
                case Win32MessageCode.WM_COPYDATA:
                    // A second start's arguments, one a line: the launcher comes to the front and acts on them.
                    string arguments = ReadCopyData(lParam);
                    _logHandler.WriteLog($"[{nameof(ReceiveMessage)}] {messageCode} {arguments}");
                    // Normalize runs before the empty check, so a start that sent no arguments
                    // still reaches it.
                    _systemTrayService.Normalize();
                    if (!string.IsNullOrEmpty(arguments)) {
                        // Example: the text "--auto-run\n--background" gives two arguments. Text
                        // with CRLF line ends leaves a trailing \r on every line except the last.
                        _appManager.ActivateLauncher(arguments.Split('\n'));
                    }
                    break;
            }
        }

        #endregion

        #region Methods --> Private

        /// <summary>
        /// Reads the text of the COPYDATASTRUCT that lParam points to: ANSI, null-terminated, as
        /// Win32Helper.SendMessage writes it.
        /// </summary>
        private static string ReadCopyData(IntPtr lParam) {
            // A zero lParam, a zero data pointer or a byte count that is not positive all give
            // null, and the caller treats null like having no arguments.
            if (lParam == IntPtr.Zero) {
                return null;
            }
            CopyDataStruct copyData = Marshal.PtrToStructure<CopyDataStruct>(lParam);
            if (copyData.lpData == IntPtr.Zero || copyData.cbData <= 0) {
                return null;
            }
            // The text ends at the first zero byte, not at cbData, and it is decoded with the
            // system ANSI code page.
            return Marshal.PtrToStringAnsi(copyData.lpData);
        }

        #endregion

        /// <summary>
        /// Matches COPYDATASTRUCT: a pointer-sized dwData, a 32-bit cbData and a data pointer.
        /// Sequential layout pads lpData to 8 bytes on 64-bit, as the native struct does.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct CopyDataStruct {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
    }
}
