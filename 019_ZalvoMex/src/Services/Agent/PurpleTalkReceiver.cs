using Autofac;

using ZalvoMex.Services.Menu;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Handles talk tool calls: badges, benchmark state and navigation.
    /// </summary>
    public class PurpleTalkReceiver : IPurpleTalkReceiver
    {
        /// <summary>
        /// Badge counts show on the menu.
        /// </summary>
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IBenchmarkService _benchmarkService;
        /// <summary>
        /// Opens the URLs given by GoTo.
        /// </summary>
        private readonly IWebContentsController _webContentsController;
        private readonly AppManager _appManager;
    }
}
