using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows.Input;
using Formula.Data.Menu;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Controls;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.ViewModels.Settings;
using ZalvoMex.Views.Settings;
using ReactiveUI;
using Splat;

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
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// The page open: its menu, its view model and the view the factory made for it.
        /// </summary>
        private PurpleMenuItem _currentMenu;
        private ISettingTabViewModel _currentTab;
        private IViewFor _currentTabView;
        private readonly ICommand _navigateCommand;

        public SettingNavigationViewModel(INavigationViewContext navigationViewContext, IManager<IViewFor> settingTabViewFactory, ILogHandler logHandler)
        {
            _navigationViewContext = navigationViewContext;
            _settingTabViewFactory = settingTabViewFactory;
            _logHandler = logHandler;
            _settingMenuItems = Enumerable.Empty<PurpleMenuItem>();
            _navigateCommand = ReactiveCommand.Create<PurpleMenuItem>(Navigate);

            // Shown, the page lists the settings' pages (the settings group's menus) and opens the
            // one the navigation context names, else the first.
            this.WhenActivated(d =>
            {
                SettingMenuItems = _navigationViewContext.GetGroupMenus(MenuGroup.Setting).ToList();
                _navigationViewContext.WhenAnyValue(x => x.CurrentSettingMenu)
                    .Subscribe(menu => Navigate(SettingMenuItems.FirstOrDefault(x => x.Equals(menu)) ?? _currentMenu ?? SettingMenuItems.FirstOrDefault()))
                    .DisposeWith(d);
                Disposable.Create(() => _currentTab?.OnClosed()).DisposeWith(d);
            });
        }

        public IEnumerable<PurpleMenuItem> SettingMenuItems
        {
            get => _settingMenuItems;
            private set => this.RaiseAndSetIfChanged(ref _settingMenuItems, value);
        }

        /// <summary>
        /// Takes a settings page's menu and opens that page.
        /// </summary>
        public ICommand NavigateCommand => _navigateCommand;

        public PurpleMenuItem CurrentMenu
        {
            get => _currentMenu;
            private set => this.RaiseAndSetIfChanged(ref _currentMenu, value);
        }

        public ISettingTabViewModel CurrentTab
        {
            get => _currentTab;
            private set => this.RaiseAndSetIfChanged(ref _currentTab, value);
        }

        public IViewFor CurrentTabView
        {
            get => _currentTabView;
            private set => this.RaiseAndSetIfChanged(ref _currentTabView, value);
        }

        /// <summary>
        /// The page of the menu opens (the page before it is closed); a menu that names no settings
        /// page, or the page already open, leaves the page as it is.
        /// </summary>
        private void Navigate(PurpleMenuItem menu)
        {
            if (menu == null || menu.Equals(_currentMenu))
                return;
            if (!(menu.ComponentType != null && Locator.Current.GetService(menu.ComponentType) is ISettingTabViewModel tab))
            {
                _logHandler.WriteLog($"[{nameof(SettingNavigationViewModel)}] no settings page for {menu.Id}");
                return;
            }

            _currentTab?.OnClosed();
            CurrentMenu = menu;
            CurrentTab = tab;
            // The page's view, made once for each page; it shows the page's new view model.
            var view = _settingTabViewFactory.GetOrAdd(menu.Id, () => (IViewFor)Locator.Current.GetService(typeof(IViewFor<>).MakeGenericType(menu.ComponentType)));
            if (view != null)
                view.ViewModel = tab;
            CurrentTabView = view;
            tab.OnOpened();
        }
    }
}
