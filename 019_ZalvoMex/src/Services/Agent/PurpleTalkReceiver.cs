using System;
using Autofac;

using ZalvoMex.Core.Enums;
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
        /// The talk tool sits in the community menu (its button: lc_lnb_community_talk), whose
        /// badge shows the talk's new messages.
        /// </summary>
        private const string PurpleTalkMenuId = "Community";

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

        public PurpleTalkReceiver(IMenuBadgeService menuBadgeService, IPurpleBoxService purpleBoxService, IBenchmarkService benchmarkService,
            IWebContentsController webContentsController)
        {
            _menuBadgeService = menuBadgeService;
            _purpleBoxService = purpleBoxService;
            _benchmarkService = benchmarkService;
            _webContentsController = webContentsController;
        }

        public void SetChattingAlarmCount(string count)
        {
            _menuBadgeService.SetNotificationBadge(PurpleTalkMenuId, int.TryParse(count, out var value) && value > 0);
        }

        /// <summary>
        /// Answers with a fresh token of the signed-in user.
        /// </summary>
        public void GetToken(string arg)
        {
            _purpleBoxService.SendPurpleTalkTokenAsync();
        }

        public void DisplayRedDot(string isShow)
        {
            _menuBadgeService.SetNotificationBadge(PurpleTalkMenuId, bool.TryParse(isShow, out var value) && value);
        }

        /// <summary>
        /// The status is a BenchmarkDialogStatus name; another is ignored.
        /// </summary>
        public void SetBenchmarkState(string status)
        {
            if (Enum.TryParse(status, true, out BenchmarkDialogStatus value))
                _benchmarkService.UpdateDialogStatus(value);
        }

        public void GoTo(string url)
        {
            _webContentsController.Navigate(BrowserContextName.Home, url);
        }
    }
}
