/*
 * Backs the update center panel. It mirrors the context supplier's list into UpdateCenterItems,
 * sorting each context into updatable, pending or working by its service status. The summary
 * flags, and the progress of the first working item, are derived from that list. The list is
 * rebuilt at construction, when the panel opens, and on every collection change the supplier
 * raises. Every command, whether for one item or for all, goes through one gate that lets a single
 * command run at a time, logs failures, and re-enables start-all only while updatable items
 * remain.
 */
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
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
using ReactiveUI;
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable ObjectCreationAsStatement

namespace ZalvoMex.ViewModels
{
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
        private bool _isCommandProcessing;
        private bool _isEmpty;
        private bool _isEnabledStartCommand;
        private bool _isGameInstalling;
        private bool _isLoading;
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

        public UpdateCenterViewModel(IGameChecker gameChecker, ILogHandler logHandler, IUpdateCenterContextSupplier updateCenterContextSupplier,
            IUpdateCenterTaskHandler updateCenterTaskHandler, SelfUpdateContext selfUpdateContext)
        {
            _gameChecker = gameChecker;
            _logHandler = logHandler;
            _updateCenterContextSupplier = updateCenterContextSupplier;
            _updateCenterTaskHandler = updateCenterTaskHandler;
            _selfUpdateContext = selfUpdateContext;
            _updateCenterItems = new ObservableCollectionExtended<UpdateCenterItem>();

            // Opening refreshes the panel, so it shows the supplier's state at that moment even if
            // no collection change arrived since.
            _openCommand = ReactiveCommand.Create(() =>
            {
                IsOpen = true;
                Refresh();
            });
            _closeCommand = ReactiveCommand.Create(() => { IsOpen = false; });
            // Start-all sends every updatable item's game id in one call. The ids come from the
            // list as last refreshed, not from the supplier.
            _startAllCommand = CreateCommand(() => _updateCenterTaskHandler.StartUpdateAsync(UpdateRequestType.Normal,
                ItemsOf(UpdateCenterItemType.Updatable).Select(x => x.Context.GameId).ToArray()));
            // Pause-all starts one pause per working item and waits for all of them. With no
            // working item, Task.WhenAll completes at once.
            _pauseAllCommand = CreateCommand(() => Task.WhenAll(ItemsOf(UpdateCenterItemType.Working).Select(x => _updateCenterTaskHandler.PauseAsync(x.Context.GameId))));
            _cancelCommand = CreateItemCommand(item => _updateCenterTaskHandler.CancelAsync(item.Context.GameId));
            // A paused update is resumed; any other item's update starts now.
            _startCommand = CreateItemCommand(item => item.Context.ServiceStatus == GameServiceStatus.UpdatePaused
                ? _updateCenterTaskHandler.ResumeAsync(item.Context.GameId)
                : _updateCenterTaskHandler.ForceStartAsync(item.Context.GameId));
            _pauseCommand = CreateItemCommand(item => _updateCenterTaskHandler.PauseAsync(item.Context.GameId));
            _retryCommand = CreateItemCommand(item => _updateCenterTaskHandler.ForceUpdateAsync(item.Context.GameId));
            // Remove deletes the supplier's context synchronously and returns a completed task, so
            // it fits the shared gate. A collection change the supplier raises for it then
            // rebuilds the list.
            _removeCommand = CreateItemCommand(item =>
            {
                _updateCenterContextSupplier.DeleteUpdateContext(item.Context.GameId);
                return Task.CompletedTask;
            });

            // Any change to the supplier's collection rebuilds the whole list rather than patching
            // it.
            _updateCenterContextSupplier.UpdateContextCollectionChanged += (sender, args) => Refresh();
            // The first refresh fills the list before the panel is ever opened, so the flags are
            // right from the start.
            Refresh();
        }

        /// <summary>
        /// One collection instance for the view model's lifetime; only its contents are replaced.
        /// </summary>
        public IObservableCollection<UpdateCenterItem> UpdateCenterItems => _updateCenterItems;

        /// <summary>
        /// The context being worked on; null when nothing is.
        /// </summary>
        public IUpdateCenterContext UpdateCenterContext
        {
            get => _updateCenterContext;
            set => this.RaiseAndSetIfChanged(ref _updateCenterContext, value);
        }

        public IProgressContext ProgressContext
        {
            get => _progressContext;
            set => this.RaiseAndSetIfChanged(ref _progressContext, value);
        }

        public GameServiceStatus ProgressServiceStatus
        {
            get => _progressServiceStatus;
            set => this.RaiseAndSetIfChanged(ref _progressServiceStatus, value);
        }

        /// <summary>
        /// Set by the open and close commands. It does not gate refreshing, which also runs while
        /// the panel is closed.
        /// </summary>
        public bool IsOpen
        {
            get => _isOpen;
            set => this.RaiseAndSetIfChanged(ref _isOpen, value);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => this.RaiseAndSetIfChanged(ref _isEmpty, value);
        }

        public bool HasUpdateCenterItems
        {
            get => _hasUpdateCenterItems;
            set => this.RaiseAndSetIfChanged(ref _hasUpdateCenterItems, value);
        }

        public bool HasPendingItems
        {
            get => _hasPendingItems;
            set => this.RaiseAndSetIfChanged(ref _hasPendingItems, value);
        }

        public bool HasUpdatableItems
        {
            get => _hasUpdatableItems;
            set => this.RaiseAndSetIfChanged(ref _hasUpdatableItems, value);
        }

        /// <summary>
        /// Start-all is offered when some item waits for the user and no command is running.
        /// </summary>
        public bool IsEnabledStartCommand
        {
            get => _isEnabledStartCommand;
            set => this.RaiseAndSetIfChanged(ref _isEnabledStartCommand, value);
        }

        /// <summary>
        /// Cancel is shown while an item is worked on.
        /// </summary>
        public bool ShowCancelButton
        {
            get => _showCancelButton;
            set => this.RaiseAndSetIfChanged(ref _showCancelButton, value);
        }

        public bool IsCommandProcessing
        {
            get => _isCommandProcessing;
            set => this.RaiseAndSetIfChanged(ref _isCommandProcessing, value);
        }

        public ICommand OpenCommand => _openCommand;

        public ICommand CloseCommand => _closeCommand;

        public ICommand StartAllCommand => _startAllCommand;

        public ICommand PauseAllCommand => _pauseAllCommand;

        public ICommand CancelCommand => _cancelCommand;

        public ICommand StartCommand => _startCommand;

        public ICommand PauseCommand => _pauseCommand;

        public ICommand RetryCommand => _retryCommand;

        public ICommand RemoveCommand => _removeCommand;

        /// <summary>
        /// Builds the items anew from the supplier's contexts: an updatable context waits for the
        /// user, a pending one waits its turn, any other is being worked on.
        /// </summary>
        private void Refresh()
        {
            // Statuses Updatable, Pending and UpdatePaused give the types Updatable, Pending and
            // Working. Any status other than the first two, paused included, counts as working.
            var items = _updateCenterContextSupplier.UpdateContextList
                .Select(context => new UpdateCenterItem(context,
                    context.ServiceStatus == GameServiceStatus.Updatable ? UpdateCenterItemType.Updatable
                    : context.ServiceStatus == GameServiceStatus.Pending ? UpdateCenterItemType.Pending
                    : UpdateCenterItemType.Working))
                .ToList();
            // Load replaces the collection's contents in one step.
            _updateCenterItems.Load(items);

            // Only the first working item, in the supplier's order, feeds the progress properties.
            // With none, the context and progress are null and the status is None.
            var working = items.FirstOrDefault(x => x.UpdateCenterItemType == UpdateCenterItemType.Working)?.Context;
            UpdateCenterContext = working;
            ProgressContext = working?.ProgressContext;
            ProgressServiceStatus = working?.ServiceStatus ?? GameServiceStatus.None;
            HasUpdateCenterItems = items.Count > 0;
            // HasUpdateCenterItems and IsEmpty are always opposites.
            IsEmpty = items.Count == 0;
            HasPendingItems = items.Any(x => x.UpdateCenterItemType == UpdateCenterItemType.Pending);
            HasUpdatableItems = items.Any(x => x.UpdateCenterItemType == UpdateCenterItemType.Updatable);
            ShowCancelButton = working != null;
            // While a command runs this stays false; RunAsync sets it again when the command ends.
            IsEnabledStartCommand = HasUpdatableItems && !IsCommandProcessing;
        }

        /// <summary>
        /// The filter result is copied with ToList, so a refresh during a command does not change
        /// the set being iterated.
        /// </summary>
        private System.Collections.Generic.IEnumerable<UpdateCenterItem> ItemsOf(UpdateCenterItemType type) =>
            _updateCenterItems.Where(x => x.UpdateCenterItemType == type).ToList();

        /// <summary>
        /// Each item command takes its item as the parameter and runs through RunAsync, so item
        /// commands and all-item commands share one gate.
        /// </summary>
        private ICommand CreateItemCommand(System.Func<UpdateCenterItem, Task> execute) =>
            ReactiveCommand.CreateFromTask<UpdateCenterItem>(item => RunAsync(() => execute(item)));

        private ICommand CreateCommand(System.Func<Task> execute) => ReactiveCommand.CreateFromTask(() => RunAsync(execute));

        /// <summary>
        /// One command at a time: one given while another runs is dropped; a failure is logged.
        /// </summary>
        private async Task RunAsync(System.Func<Task> execute)
        {
            // The check and the set both come before the first await, so on one thread a second
            // command cannot slip in between them.
            if (IsCommandProcessing)
                return;

            IsCommandProcessing = true;
            // Start-all stays disabled for the whole run, even while updatable items exist.
            IsEnabledStartCommand = false;
            try
            {
                // A pause pressed while a start task is still awaited returns at once, without
                // pausing.
                await execute();
            }
            catch (System.Exception e)
            {
                // A failure is logged and swallowed, so the command's own error stream never sees
                // it. With a null handler, nothing is logged.
                _logHandler?.WriteException(e, $"[{nameof(UpdateCenterViewModel)}] command failed");
            }
            finally
            {
                IsCommandProcessing = false;
                // HasUpdatableItems reflects the last refresh, which may have run while the
                // command was working.
                IsEnabledStartCommand = HasUpdatableItems;
            }
        }
    }
}
