using System;
using System.Collections.Generic;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Controls;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Views.Settings;
using ReactiveUI;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Side navigation for the settings window; builds setting tab views through a factory.
    /// </summary>
    public class SettingNavigationViewModel : NGPViewModelBase
    {
        private readonly INavigationViewContext _navigationViewContext;
        private IEnumerable<PurpleMenuItem> _settingMenuItems;
        private readonly IManager<ReactiveUI.IViewFor> _settingTabViewFactory;
        /// <summary>
        /// Kept so the settings-closed handler can be raised or detached.
        /// </summary>
        private EventHandler _onSettingClosed;
    }
}
