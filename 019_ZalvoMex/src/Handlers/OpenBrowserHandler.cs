/*
 * Gathers the services an IOpenBrowserHandler uses: a log handler, the single sign-on service, the
 * dialog message service and the external browser controller. Each one is passed to the
 * constructor and kept in a read-only field.
 */
using Formula.Core.Browsers;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Handlers {
    public class OpenBrowserHandler : IOpenBrowserHandler {
        private readonly ILogHandler _logHandler;
        private readonly SingleSignOnService _singleSignOnService;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly IExternalBrowserController _externalBrowserController;

        /// <summary>
        /// Stores each argument exactly as given; none of them is checked for null.
        /// </summary>
        public OpenBrowserHandler(
            ILogHandler logHandler,
            SingleSignOnService singleSignOnService,
            IDialogMessageService dialogMessageService,
            IExternalBrowserController externalBrowserController) {

            _logHandler = logHandler;
            _singleSignOnService = singleSignOnService;
            _dialogMessageService = dialogMessageService;
            _externalBrowserController = externalBrowserController;
        }
    }
}
