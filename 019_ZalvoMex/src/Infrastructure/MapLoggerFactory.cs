/*
 * An IMapLoggerFactory that keeps a device info exception handler and a log handler in read-only
 * fields.
 */
using ZalvoMex.Handlers;
using Formula.Core.Handlers;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Infrastructure;

public class MapLoggerFactory : IMapLoggerFactory {

    #region Private Readonly Fields

    private readonly IDeviceInfoExceptionHandler _deviceInfoExceptionHandler;
    private readonly ILogHandler _logHandler;

    #endregion

}
