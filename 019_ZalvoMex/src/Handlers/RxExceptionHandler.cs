using System;
using Splat;

namespace ZalvoMex.Handlers {
    /// <summary>
    /// Receives exceptions from the reactive pipeline; the resolver lets it look up services when
    /// one arrives.
    /// </summary>
    public class RxExceptionHandler : IObserver<Exception> {

        #region Private Readonly Fields

        private readonly IReadonlyDependencyResolver _resolver;

        #endregion

    }
}
