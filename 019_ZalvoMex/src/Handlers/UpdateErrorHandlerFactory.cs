/*
 * Holds lazily resolved game play and module update handler managers, so neither is built when the
 * factory is built.
 */
using System;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Modules;

namespace ZalvoMex.Handlers {
    public class UpdateErrorHandlerFactory {

        #region Private Readonly Fields

        private readonly Lazy<IGamePlayManager> _lazyGamePlayManager;
        private readonly Lazy<ModuleUpdateHandlerManager> _lazyModuleUpdateHandlerManager;

        #endregion

    }
}
