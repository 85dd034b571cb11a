/*
 * Holds a game install service, an available disk size and a browse-style command; of these, only
 * the command is exposed, through a read-only property.
 */
using ZalvoMex.Services.Install;
using System.Windows.Input;
using Formula.View.Core;

namespace ZalvoMex.ViewModels.Settings.OptionControls;

public class OptionGameInstallPathViewModel : NGPViewModelBase
{
    private IGameInstallService _gameInstallService;
    private long _availableDiskSize;
    private readonly ICommand _initializeByBrowserCommand;

    public ICommand InitializeByBrowserCommand => _initializeByBrowserCommand;
}
