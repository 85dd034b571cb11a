/*
 * Offers to remove installed games whose config is marked not visible. Both overloads narrow the
 * configs to those that are hidden and installed, then share UninstallAsync. It shows the EOS
 * uninstall screen over the window for that list and closes the screen once it reports a finished
 * uninstall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 컨트롤러
    /// </summary>
    public class GameUninstallController : IGameUninstallController
    {
        /// <summary>
        /// 게임 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 진행 컨텍스트 관리자
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessage;
        /// <summary>
        /// 뷰 이동 서비스
        /// </summary>
        private readonly INavigateService _navigateService;
        /// <summary>
        /// PurpleBox 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;
        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessageService;
        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;     
        /// <summary>
        /// 게임 요청 서비스
        /// </summary>
        private readonly IGameRequestService _gameRequestService;
        private const string GameBuild = "{GameBuild}";

        public GameUninstallController(IGameChecker gameChecker, IProgressContextManager progressContextManager, IDialogMessageService dialogMessageService,
            INavigateService navigateService, IMyGameService myGameService, IGamePlayManager gamePlayManager, IGameRequestService gameRequestService)
        {
            _gameChecker = gameChecker;
            _progressContextManager = progressContextManager;
            // Both dialog fields are set from the same service instance.
            _dialogMessage = dialogMessageService;
            _navigateService = navigateService;
            _myGameService = myGameService;
            _dialogMessageService = dialogMessageService;
            _gamePlayManager = gamePlayManager;
            _gameRequestService = gameRequestService;
        }

        /// <summary>
        /// The pod's installed games whose service has ended are removed on their screen.
        /// </summary>
        public Task UninstallEosGameAsync(Formula.Data.Game.GamePods gamePod) =>
            UninstallAsync(_myGameService.GetInServiceOrInstalledGameConfigs(gamePod).Where(x => !x.IsVisible && _gameChecker.CheckInstallation(x.GameId)).ToList());

        /// <summary>
        /// Searches every pod's configs; an id that is unknown, visible or not installed leaves the
        /// list empty, so no screen is shown.
        /// </summary>
        public Task UninstallEosGameAsync(string gameId) =>
            UninstallAsync(_myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs)
                .Where(x => x.GameId == gameId && !x.IsVisible && _gameChecker.CheckInstallation(x.GameId)).ToList());

        private async Task UninstallAsync(IList<Formula.Data.Game.IGameConfig> gameConfigs)
        {
            // An empty list shows no screen, so callers may ask about a pod with no ended games.
            if (gameConfigs.Count == 0)
            {
                return;
            }

            // The whole list goes to one screen; the view model it returns runs the uninstall
            // next.
            var viewModel = await ViewModels.AdornerContentHostViewModel.ShowAsync<ViewModels.EosGameUninstallViewModel>(x => x.Initialize(gameConfigs))
                .ConfigureAwait(false);
            // When its uninstall gives false the screen stays open; only true closes the overlay
            // view.
            if (await viewModel.UninstallAsync().ConfigureAwait(false))
            {
                // The null check lets the controller run without a navigate service, in which case
                // the screen is left open.
                _navigateService?.CloseAdornerView();
            }
        }
    }
}
