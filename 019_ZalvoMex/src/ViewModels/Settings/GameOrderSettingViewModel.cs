using System.Windows;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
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
    }
}
