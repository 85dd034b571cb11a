/*
 * Recommends one game the user has not installed. On each activation it reads the recommended pod
 * config asynchronously, keeps the codes that name a defined game, and picks one of the first
 * three uninstalled candidates at random. The pick is looked up as a partner game item. A read
 * failure is only logged as a warning, leaving the previous pick in place. The command opens the
 * picked game's menu.
 */
using Formula.Data;
using ZalvoMex.Services.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Formula.Data.Game;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Platform.Data.Contents;
using ReactiveUI;
using Splat;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.Models;
using System.Windows.Input;

namespace ZalvoMex.ViewModels
{
    public class RecommendGameViewModel : EventAreaViewModelBase
    {
        private const int MaximumRandomGameCount = 3;
        private readonly GamePods[] _allGamePods;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly INcContentService _ncContentService;
        private readonly Random _random;
        private MyGameCachedItem _myGameCachedItem;
        private readonly ICommand _gameCardCommand;

        public RecommendGameViewModel(IMyGameService myGameService, INavigationViewContext navigationViewContext, INcContentService ncContentService)
        {
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
            _ncContentService = ncContentService;
            // Lists every defined pod except None; ToGamePods accepts only these.
            _allGamePods = Enum.GetValues(typeof(GamePods)).Cast<GamePods>().Where(x => x != GamePods.None).ToArray();
            _random = new Random();
            // The command ignores its parameter and always acts on the current pick.
            _gameCardCommand = ReactiveCommand.Create<object>(_ => OpenGame());

            // The recommended games come from the content config each time the area shows.
            this.WhenActivated(d =>
            {
                // A fresh read starts each time the area is activated. Disposing on deactivation
                // drops the subscription, so a late result is not applied.
                Observable.FromAsync(_ncContentService.GetRecommendGamePodConfigAsync)
                    .Subscribe(config => OnGameCardsGamePodListChanged(ToGamePods(config)),
                               ex => this.Log().Warn(ex, "Recommended games could not be read"))
                    .DisposeWith(d);
            });
        }

        /// <summary>
        /// The picked game, or null when there is none to recommend.
        /// </summary>
        public MyGameCachedItem MyGameCachedItem
        {
            get => _myGameCachedItem;
            private set => this.RaiseAndSetIfChanged(ref _myGameCachedItem, value);
        }

        /// <summary>
        /// Opens the picked game's menu.
        /// </summary>
        public ICommand GameCardCommand => _gameCardCommand;

        /// <summary>
        /// Of the recommended games the user has not installed, one of the first three is picked at
        /// random.
        /// </summary>
        protected override void OnGameCardsGamePodListChanged(IEnumerable<GamePods> gameCardsGamePodList)
        {
            // A null installed set counts as empty, so every recommended pod stays a candidate.
            var installed = _myGameService.AllInstalledGamePods ?? (IReadOnlyCollection<GamePods>)Array.Empty<GamePods>();
            // For example, [A, B, A, C, D] with B installed becomes [A, A, C, D], then [A, C, D]
            // after removing duplicates, and three are kept.
            var candidates = (gameCardsGamePodList ?? Enumerable.Empty<GamePods>())
                .Where(x => !installed.Contains(x))
                .Distinct()
                .Take(MaximumRandomGameCount)
                .ToList();
            // Random.Next(count) returns 0 to count - 1, so each kept candidate can be picked. An
            // empty list clears the pick to null.
            MyGameCachedItem = candidates.Count == 0 ? null : _myGameService.GetPartnersGameInfo(candidates[_random.Next(candidates.Count)]);
        }

        protected override EntityButtonType GetEntityButtonType() => EntityButtonType.RecommendBanner;

        /// <summary>
        /// Keeps the configured codes that name a known game.
        /// </summary>
        private IEnumerable<GamePods> ToGamePods(RecommendGamePodConfig config)
        {
            // A null config or null pod array yields no pods.
            foreach (var legacy in config?.GamePods ?? Array.Empty<LegacyGamePod>())
            {
                // Enum.TryParse also accepts numeric strings, even for values outside the enum.
                // The check against _allGamePods drops those values and None.
                if (legacy != null && Enum.TryParse(legacy.DefinedGamePod.ToString(), out GamePods pod) && _allGamePods.Contains(pod))
                    yield return pod;
            }
        }

        private void OpenGame()
        {
            // Nothing opens while no game is picked.
            if (_myGameCachedItem == null)
                return;

            var menu = _navigationViewContext.GetGameMenu(_myGameCachedItem.MyGamePod);
            if (menu != null)
                _navigationViewContext.SetCurrentMenu(menu, entityButtonType: GetEntityButtonType());
        }
    }
}
