using System.Windows.Input;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Game card for an installed game; adds uninstall and a game-order menu entry to the shared
    /// card behaviour.
    /// </summary>
    public class InstalledGameViewModel : GameCardViewModelBase
    {
        private readonly IGameUninstallController _gameUninstallController;

        // Menu List
        private bool _showOpenGameOrderSetting;
        private readonly ICommand _openGameOrderSettingCommand;
    }
}
