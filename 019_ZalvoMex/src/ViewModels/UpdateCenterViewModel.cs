using System.Reactive.Linq;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Core.Extensions;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.UpdateCenter;
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable ObjectCreationAsStatement

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Update center: lists pending and updatable items with start, pause, cancel, retry and
    /// remove, for each item and for all items.
    /// </summary>
    public class UpdateCenterViewModel : NGPViewModelBase
    {
        private readonly IGameChecker _gameChecker;
        private readonly ILogHandler _logHandler;
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;
        private readonly IUpdateCenterTaskHandler _updateCenterTaskHandler;
        private readonly SelfUpdateContext _selfUpdateContext;
        private bool _hasInstallGames;
        private bool _hasPendingItems;
        private bool _hasUpdatableItems;
        private bool _hasUpdateCenterItems;
        private bool _isOpen;
        private bool _isCommandEnabled;
        /// <summary>
        /// Tracked apart from _isCommandEnabled, so a command still running can be told apart from
        /// one that is disabled.
        /// </summary>
        private bool _isCommandProcessing;
        private bool _isEmpty;
        private bool _isEnabledStartCommand;
        private bool _isGameInstalling;
        private bool _isLoading;
        /// <summary>
        /// Set while a major self-update runs.
        /// </summary>
        private bool _isMajorSelfUpdating;
        private IUpdateCenterContext _updateCenterContext;
        private IObservableCollection<UpdateCenterItem> _updateCenterItems;
        private bool _showCancelButton;
        private IProgressContext _progressContext;
        private GameServiceStatus _progressServiceStatus;
        private readonly ICommand _openCommand;
        private readonly ICommand _closeCommand;
        private readonly ICommand _startAllCommand;
        private readonly ICommand _pauseAllCommand;
        private readonly ICommand _cancelCommand;
        private readonly ICommand _startCommand;
        private readonly ICommand _pauseCommand;
        private readonly ICommand _retryCommand;
        private readonly ICommand _removeCommand;
    }
}
