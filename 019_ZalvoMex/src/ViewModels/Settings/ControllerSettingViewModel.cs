using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services.Agent;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using DynamicData;
using DynamicData.Binding;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Services;

namespace ZalvoMex.ViewModels.Settings
{
    /// <summary>
    /// Controller settings page listing the connected game pads.
    /// </summary>
    public class ControllerSettingViewModel : SettingViewModelBase<ControllerSetting>
    {
        private readonly ILogHandler _logHandler;
        private readonly IGamePadService _gamePadService;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private bool _hasConnectedGamePad;
        private int _connectedGamePadCount;
        private string _gamePadInfoDescription;
        private readonly bool _hasControllerMenu;
        /// <summary>
        /// A public field, not a property, so WPF binding cannot reach it.
        /// </summary>
        public IObservableCollection<GamePadInformation> GamePadInfos;
    }
}
