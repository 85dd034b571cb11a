/*
 * Holds lazily supplied log and service dependencies, a provider code and an event that asks for a
 * token sign-in. Disposing it releases its composite of subscriptions once, and any later call
 * does nothing.
 */
using System;
using System.Reactive.Disposables;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Handlers
{
    public class AutoLoginHandler : IAutoLoginHandler
    {
        private const string ProviderCode = "np";

        private readonly CompositeDisposable _disposable;
        /// <summary>
        /// The Lazy wrappers put off building the log handler and service until their Value is
        /// first read.
        /// </summary>
        private readonly Lazy<ILogHandler> _lazyLogHandler;
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;
        
        private bool _isDisposed;
        private ILogHandler _logHandler;
        private IPurpleOnService _purpleOnService;

        public event EventHandler<TokenSignInInfo> RequestAutoLogin;

        public AutoLoginHandler(Lazy<ILogHandler> lazyLogHandler, Lazy<IPurpleOnService> lazyPurpleOnService)
        {
            _disposable = new CompositeDisposable();
            _lazyLogHandler = lazyLogHandler;
            _lazyPurpleOnService = lazyPurpleOnService;
        }

        public void Dispose()
        {
            // This flag makes Dispose idempotent, so a second call returns before it touches the
            // already disposed composite.
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
            _disposable.Dispose();
        }
    }
}
