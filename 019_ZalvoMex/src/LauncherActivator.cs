using Formula.Core;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Splat;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;

namespace ZalvoMex
{
    public class LauncherActivator
    {
        /// <summary>
        /// A start from a web page link: the launcher's options follow the scheme, as a query
        /// (nc-purple:?game-id=L2M&amp;app-group-code=x) or as the command line's own switches.
        /// </summary>
        private const string WebRegistryStart = "nc-purple:";

        /// <summary>
        /// App group code that stands for every group rather than a single one.
        /// </summary>
        private const string AppGroupCodeAll = "all";

        /// <summary>
        /// Readonly, so the log handler is fixed once the activator is constructed.
        /// </summary>
        private readonly ILogHandler _logHandler;

        public LauncherActivator(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        /// <summary>
        /// A second start hands its arguments (one a line) to the launcher already running, in
        /// WM_COPYDATA to its main window; false when no other launcher runs.
        /// </summary>
        public static bool SendToRunningLauncher(string[] args)
        {
            var current = Process.GetCurrentProcess();
            var running = Process.GetProcessesByName(current.ProcessName)
                                 .FirstOrDefault(p => p.Id != current.Id && p.MainWindowHandle != IntPtr.Zero);
            if (running == null)
            {
                return false;
            }
            Win32Helper.SendMessage(running.MainWindowHandle, Win32MessageCode.WM_COPYDATA, 0, string.Join("\n", args ?? new string[0]));
            return true;
        }

        /// <summary>
        /// Acts on the arguments of a start (or of a second start handed over): the app group code
        /// opens the menu of its game (game menus are keyed by game id) and the game id asks the
        /// game requests to check that game. Arguments
        /// that do not parse (an unknown game id) are logged and nothing is done.
        /// </summary>
        public void Activate(IEnumerable<string> args)
        {
            ExecutingOptions options;
            try
            {
                options = new AppCommandLineHelper<ExecutingOptions>().Parse(ToArguments(args).ToArray());
            }
            catch (AggregateException e)
            {
                _logHandler.WriteException(e, nameof(Activate));
                return;
            }
            _logHandler.WriteLog($"[{nameof(Activate)}] {options.AppGroupCode} {options.GamePod}");
            var gameConfig = string.IsNullOrEmpty(options.AppGroupCode) || options.AppGroupCode == AppGroupCodeAll ? null
                : Locator.Current.GetService<IGameContext>()?.GetGameAll().FirstOrDefault(x => x.AppGroupCodes?.HasAppInfo(options.AppGroupCode) == true);
            if (gameConfig != null)
            {
                Locator.Current.GetService<INavigationViewContext>()?.SetCurrentMenu(gameConfig.GameId);
            }
            if (options.GamePod != GamePods.None)
            {
                Locator.Current.GetService<IGameRequestService>()?.Request(new GamePodsCheckRequest(options.GamePod, null));
            }
        }

        /// <summary>
        /// A link's query (key=value pairs) becomes --key value switches; other arguments stay.
        /// </summary>
        private static IEnumerable<string> ToArguments(IEnumerable<string> args)
        {
            foreach (var arg in args ?? Enumerable.Empty<string>())
            {
                if (!arg.StartsWith(WebRegistryStart, StringComparison.OrdinalIgnoreCase))
                {
                    yield return arg;
                    continue;
                }
                var query = Uri.UnescapeDataString(arg.Substring(WebRegistryStart.Length)).TrimStart('/', '?');
                foreach (var part in query.Split(new[] { '&', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var pair = part.Split(new[] { '=' }, 2);
                    if (pair.Length == 1)
                    {
                        yield return pair[0];
                        continue;
                    }
                    yield return "--" + pair[0].TrimStart('-');
                    yield return pair[1];
                }
            }
        }
    }
}
