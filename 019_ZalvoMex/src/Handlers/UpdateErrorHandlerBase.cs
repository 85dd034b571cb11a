/*
 * An abstract base that keeps a self-update context and a dialog message service in mutable
 * private fields.
 */
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Handlers {
    public abstract class UpdateErrorHandlerBase {

        #region Private Fields

        private SelfUpdateContext _selfUpdateContext;
        private IDialogMessageService _dialogMessageService;

        #endregion

    }
}
