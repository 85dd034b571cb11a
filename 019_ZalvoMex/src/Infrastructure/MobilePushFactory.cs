/*
 * A sealed IMobilePushFactory holding one read-only log handler field.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Infrastructure;

public sealed class MobilePushFactory : IMobilePushFactory {

    #region Private Readonly Fields

    private readonly ILogHandler _logHandler;

    #endregion
}
