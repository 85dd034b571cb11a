/*
 * Turns an ApiGate into an ILogHandler; each implementation decides how the gate is used.
 */
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure {
    public interface IMapLoggerFactory {

        #region Methods --> Public

        ILogHandler Create(ApiGate apiGate);
        
        #endregion

    }
}
