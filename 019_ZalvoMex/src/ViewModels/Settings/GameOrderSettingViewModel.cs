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

        public GameOrderSettingViewModel(IMyGameService myGameService, INavigationViewContext navigationViewContext)
        {
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
        }

        /// <summary>
        /// The game menus, in the order the navigation bar shows them.
        /// </summary>
        public IObservableCollection<PurpleHomeMenuItem> GameMenus => _gameMenus;

        /// <summary>
        /// Opened, the page lists the game menus.
        /// </summary>
        public override void OnOpened()
        {
            _gameMenus = new ObservableCollectionExtended<PurpleHomeMenuItem>(_navigationViewContext.GetGroupMenus<PurpleHomeMenuItem>(MenuGroup.Game));
            this.RaisePropertyChanged(nameof(GameMenus));
        }
    }
}
