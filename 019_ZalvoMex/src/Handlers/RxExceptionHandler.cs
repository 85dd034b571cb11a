/*
 * Logs exceptions reported through an Rx observer. The log handler is fetched from the Splat
 * resolver on every call, so a handler registered later is still used; when none is registered,
 * nothing is written.
 */
using System;
using Splat;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Handlers {
    public class RxExceptionHandler : IObserver<Exception> {

        #region Private Readonly Fields

        private readonly IReadonlyDependencyResolver _resolver;

        #endregion

        public RxExceptionHandler(IReadonlyDependencyResolver resolver) {
            _resolver = resolver;
        }

        #region Methods --> Public

        /// <summary>
        /// Logs the exception through the log handler registered in the resolver, if any.
        /// </summary>
        public void OnNext(Exception value) {
            _resolver.GetService<ILogHandler>()?.WriteException(value, nameof(RxExceptionHandler));
        }

        public void OnError(Exception error) {
            // Errors from the stream are logged exactly as values are.
            OnNext(error);
        }

        public void OnCompleted() {
        }

        #endregion
    }
}
