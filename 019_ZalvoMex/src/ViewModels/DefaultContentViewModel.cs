using ReactiveUI;
using ZalvoMex.Cef;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Home web content view model for a menu entry chosen by MenuId.
    /// </summary>
    public class DefaultContentViewModel : HomeWebContentViewModelBase, IDefaultContentViewModel
    {
        private readonly INavigationViewContext _navigationViewContext;
        private string _menuId;

        public DefaultContentViewModel(INavigationViewContext navigationViewContext, IWebContentsController webContentsController,
                                       ChromiumWebBrowserManager chromiumWebBrowserManager)
            : base(webContentsController, chromiumWebBrowserManager)
        {
            _navigationViewContext = navigationViewContext;
        }

        /// <summary>
        /// The menu shown: its browser goes to the menu's address.
        /// </summary>
        public string MenuId
        {
            get => _menuId;
            set
            {
                this.RaiseAndSetIfChanged(ref _menuId, value);
                SetHomeUri(DefaultHomeUri, true);
            }
        }

        /// <summary>
        /// Each menu's content has a browser of its own, named by the menu id.
        /// </summary>
        public override string BrowserName => _menuId;

        /// <summary>
        /// The address of the menu the id names; none while the menu is unknown.
        /// </summary>
        public override string DefaultHomeUri => _navigationViewContext.GetMenu(_menuId)?.Uri;
    }
}
