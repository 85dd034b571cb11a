using Formula.Data;
using ZalvoMex.Services.Game;
using System;
using Formula.Data.Game;
using Formula.Infrastructure.LogD.Enums;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.Models;
using System.Windows.Input;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Shows up to 3 randomly picked games as recommendation cards.
    /// </summary>
    public class RecommendGameViewModel : EventAreaViewModelBase
    {
        private const int MaximumRandomGameCount = 3;
        private readonly GamePods[] _allGamePods;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly INcContentService _ncContentService;
        /// <summary>
        /// One shared instance, so picks made close together do not repeat the same seed.
        /// </summary>
        private readonly Random _random;
        private MyGameCachedItem _myGameCachedItem;
        private readonly ICommand _gameCardCommand;
    }
}
