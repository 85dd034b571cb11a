using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Web content view for notifications.
    /// </summary>
    public class NotificationWebViewModel : WebContentViewModelBase
    {
        private readonly IWebContentsController _webContentsController;

        public NotificationWebViewModel(IWebContentsController webContentsController)
        {
            _webContentsController = webContentsController;
        }

        /// <summary>
        /// The notification page is shown in the popup browser.
        /// </summary>
        public override string BrowserName => BrowserContextName.Popup;

        /// <summary>
        /// Shows the notification page: the popup browser readied again on its page.
        /// </summary>
        public void Show() => _webContentsController.Reload(BrowserName);
    }
}
