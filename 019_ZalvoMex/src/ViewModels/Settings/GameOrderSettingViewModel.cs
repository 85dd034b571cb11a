using System.Linq;
using System.Windows;
using System.Windows.Input;
using Formula.Data.Menu;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;

namespace ZalvoMex.ViewModels.Settings
{
    /// <summary>
    /// Game order settings page; the order can be reset to default or saved.
    /// </summary>
    public class GameOrderSettingViewModel : SettingTabViewModelBase
    {
        private readonly IMyGameService _myGameService;
        private IObservableCollection<PurpleHomeMenuItem> _gameMenus;
        /// <summary>
        /// Set once the order has been edited.
        /// </summary>
        private bool _isChanged;
        private ICommand _resetOrderCommand;
        private readonly ICommand _savePurpleBoxGameMenuListCommand;
        private readonly INavigationViewContext _navigationViewContext;

        /// <summary>
        /// Saved once moved, the list's order becomes the user's order of the games; reset, the
        /// configs' order is back. Either way the game menus take the order and the page lists them anew.
        /// </summary>
        public GameOrderSettingViewModel(IMyGameService myGameService, INavigationViewContext navigationViewContext)
        {
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
            _savePurpleBoxGameMenuListCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                _myGameService.UpdateCustomizedGameOrder(_gameMenus.Select(x => x.GamePod).Distinct());
                await _myGameService.UpdateCustomizedGameOrderAsync();
                OnOpened();
            }, this.WhenAnyValue(x => x.IsChanged));
            _resetOrderCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                await _myGameService.UpdateCustomizedGameOrderAsync(true);
                OnOpened();
            });
        }

        /// <summary>
        /// The game menus, in the order the navigation bar shows them; the view moves them.
        /// </summary>
        public IObservableCollection<PurpleHomeMenuItem> GameMenus => _gameMenus;

        public bool IsChanged
        {
            get => _isChanged;
            private set => this.RaiseAndSetIfChanged(ref _isChanged, value);
        }

        public ICommand SavePurpleBoxGameMenuListCommand => _savePurpleBoxGameMenuListCommand;

        public ICommand ResetOrderCommand => _resetOrderCommand;

        /// <summary>
        /// Opened, the page lists the game menus, unchanged until one is moved.
        /// </summary>
        public override void OnOpened()
        {
            _gameMenus = new ObservableCollectionExtended<PurpleHomeMenuItem>(_navigationViewContext.GetGroupMenus<PurpleHomeMenuItem>(MenuGroup.Game));
            _gameMenus.CollectionChanged += (sender, args) => IsChanged = true;
            IsChanged = false;
            this.RaisePropertyChanged(nameof(GameMenus));
        }
    }
}
