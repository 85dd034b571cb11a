using ZalvoMex.Cef;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Web content view for notifications.
    /// </summary>
    public class NotificationWebViewModel : WebContentViewModelBase
    {
        private readonly IWebContentsController _webContentsController;
    }
}
