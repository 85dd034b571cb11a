/*
 * A ModuleUpdateHandler that also keeps a web contents controller in a read-only field.
 */
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.Handlers {
    public class PurpleBoxModuleUpdateHandler : ModuleUpdateHandler {

        #region Private Readonly Fields

        private readonly IWebContentsController _webContentsController;

        #endregion

    }
}
