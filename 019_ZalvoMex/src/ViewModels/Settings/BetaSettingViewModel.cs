using System.Windows;
using System.Windows.Input;
using Formula.Services.Platform.Data;
using Formula.Services.ThirdPartySignIn;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.ViewModels.Settings
{
    /// <summary>
    /// Beta settings page, for switching the self-update type.
    /// </summary>
    public class BetaSettingViewModel : SettingTabViewModelBase
    {
        /// <summary>
        /// Placeholder that is replaced with the build name in shown text.
        /// </summary>
        private const string BuildReplaceKey = "{Build}";
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ISwitchSelfUpdateService _switchSelfUpdateService;
        private readonly INavigateService _navigateService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private ICommand _selfUpdateTypeChangeCommand;
    }
}
