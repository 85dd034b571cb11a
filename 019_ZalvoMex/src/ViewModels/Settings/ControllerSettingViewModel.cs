/*
 * Controller settings page. Opening it starts the game-pad service and counts the pads, and every
 * status change the service raises counts them again. Each count sets the total, the has-pads
 * flag, a load-error marker, and a list holding one entry per pad, numbered from 1.
 */
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services.Agent;
using System.Linq;
using ReactiveUI;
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
    public class ControllerSettingViewModel : SettingViewModelBase<ControllerSetting>
    {
        private readonly ILogHandler _logHandler;
        private readonly IGamePadService _gamePadService;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private bool _hasConnectedGamePad;
        private int _connectedGamePadCount;
        private string _gamePadInfoDescription;
        private readonly bool _hasControllerMenu;
        public IObservableCollection<GamePadInformation> GamePadInfos;

        public ControllerSettingViewModel(ILogHandler logHandler, IGamePadService gamePadService, ILanleDorAgentService lanleDorAgentService)
        {
            _logHandler = logHandler;
            _gamePadService = gamePadService;
            _lanleDorAgentService = lanleDorAgentService;
            // Whether the page offers the controller menu is read once, at construction, and is
            // not updated later.
            _hasControllerMenu = gamePadService.IsEnable;
            GamePadInfos = new ObservableCollectionExtended<GamePadInformation>();
            // Status changes recount even while the page is not open, because the handler is
            // attached here and not on opening.
            _gamePadService.GamePadStatusChanged += (s, e) => UpdateGamePads();
        }

        public bool HasControllerMenu => _hasControllerMenu;

        public bool HasConnectedGamePad
        {
            get => _hasConnectedGamePad;
            set => this.RaiseAndSetIfChanged(ref _hasConnectedGamePad, value);
        }

        public int ConnectedGamePadCount
        {
            get => _connectedGamePadCount;
            set => this.RaiseAndSetIfChanged(ref _connectedGamePadCount, value);
        }

        public string GamePadInfoDescription
        {
            get => _gamePadInfoDescription;
            set => this.RaiseAndSetIfChanged(ref _gamePadInfoDescription, value);
        }

        /// <summary>
        /// Opening the page starts the pads' watch and lists the pads connected.
        /// </summary>
        public override void OnOpened()
        {
            _gamePadService.Start();
            UpdateGamePads();
        }

        /// <summary>
        /// One entry per pad connected; when the controller component could not load, none, and
        /// the page tells so.
        /// </summary>
        private void UpdateGamePads()
        {
            // The count from UpdateGamePadCount drives every value set below.
            var count = _gamePadService.UpdateGamePadCount();
            _logHandler.WriteLog($"[{nameof(ControllerSettingViewModel)}] pads: {count}, load error: {_gamePadService.IsOccuredLoadError}");
            ConnectedGamePadCount = count;
            HasConnectedGamePad = count > 0;
            // On a load error the description is the text IsOccuredLoadError, the property's name;
            // otherwise it is null.
            GamePadInfoDescription = _gamePadService.IsOccuredLoadError ? nameof(IGamePadService.IsOccuredLoadError) : null;
            // A count of 3 gives entries ordered 1, 2 and 3, all marked connected, and a count of
            // 0 empties the list. Load replaces the whole collection.
            GamePadInfos.Load(Enumerable.Range(1, count).Select(order => new GamePadInformation { GamePadOrder = order, IsConnected = true }));
        }
    }
}
