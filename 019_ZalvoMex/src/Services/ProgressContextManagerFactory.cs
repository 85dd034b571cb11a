/*
 * Holds lazily resolved reload and game-contents handlers and a progress context manager.
 */
using System;

using ZalvoMex.Managers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public class ProgressContextManagerFactory
    {
        private readonly Lazy<IManagerReloadHandler> _lazyManagerReloadHandler;
        private readonly Lazy<IGameContentsController> _lazyGameContentsController;
        private ProgressContextManager _progressContextManager;
    }
}
