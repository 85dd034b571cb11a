/*
 * Routes log records from one facade to several back ends: a local logger, Application Insights, a
 * map log, LogD, an AWS upload service, Logis and AppsFlyer. Back-end services are kept in a
 * concurrent dictionary keyed by LogType and are built on first request by GetService. The map log
 * service is the exception: it exists only once AddMapLogService has supplied a logger. WriteLog
 * and the exception methods read LogType flags to choose which back ends receive a record. They
 * check keys and trackers against the registered sets in KeyInfos before formatting. Logis and
 * AppsFlyer are reached directly through lazily created dependencies, not through the dictionary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Infrastructure.Logis;
using Formula.Infrastructure.MapLogging;
using Formula.Infrastructure.MapLogging.Models;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Exceptions;
using Formula.Services.Log.Keys;
using Formula.Services.Log.Managers.AppsFlyer;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.Services.Log.Services;
using Formula.Storage;
using Formula.Data.Launcher;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Splat;

namespace Formula.Services.Log.Handlers
{
    public partial class LogHandler : ILogHandler
    {
        private readonly Lazy<IAppsFlyerServiceManager> _appsFlyerServiceManagerLazy;
        private readonly string _appVersion;
        private readonly Func<ErrorReportConfigInfo> _errorReportConfigInfo;
        private readonly bool _isCompress;
        /// <summary>
        /// Holds the registered log keys and trackers. Keys outside LogKeysProperties are not sent
        /// to AppInsights, and trackers outside LogTrackersProperties are shown as Uncategorized.
        /// </summary>
        private readonly KeyInfos _keyInfos;
        private readonly Lazy<IFileStorageService> _lazyFileStorageService;
        private readonly Lazy<ILogDService> _lazyLogDService;
        private readonly Lazy<ILogisService> _lazyLogisService;
        private readonly Lazy<ILogger> _logger;
        /// <summary>
        /// Cache of created back-end services, one per LogType key. GetService and AddMapLogService
        /// fill it and Dispose empties it, after which a later request builds a fresh service.
        /// </summary>
        private readonly ConcurrentDictionary<LogType, ILogService> _logServices;
        /// <summary>
        /// Every value defined by LogType, captured once in the constructor. Flush, FlushWithSleep
        /// and SetUserInfo walk it through GetService, so each such call also creates any service
        /// that CreateLogService can build and that is not cached yet.
        /// </summary>
        private readonly IList<Enum> _logTypes;
        private readonly string _userAgent;
        /// <summary>
        /// Used when callers pass no flags: the local log and an AppInsights page view, plus Logis
        /// when a payload is given.
        /// </summary>
        private const LogType DefaultLogType = LogType.Logger | LogType.AppInsights | LogType.Logis;
        /// <summary>
        /// The flags that name a back end other than the local log; the others (Logger, File and the
        /// categories the callers name, such as Error, Debug, Game or API) go to the local log.
        /// </summary>
        private const LogType RemoteLogTypes = LogType.Map | LogType.Aws | LogType.LogD | LogType.Logis | LogType.AppInsights;
        /// <summary>
        /// Recreated whenever an AppInsights service is built, and passed to TrackException.
        /// </summary>
        private IAppInsightsWriteHandler _appInsightsWriteHandler;
        /// <summary>
        /// Optional hook set by ResetAppInsights; it sees the properties before AppInsights events,
        /// page views and exceptions are sent.
        /// </summary>
        private ILogPropsBuildHandler _logPropsBuildHandler;

        /// <summary>
        /// Stores the dependencies without reading any Lazy value, so the logger, file storage,
        /// Logis, LogD and AppsFlyer objects are created only on first use. Every argument except
        /// userAgent must be non-null, or ArgumentNullException is thrown.
        /// </summary>
        public LogHandler(
            Lazy<ILogger> logger,
            Lazy<IFileStorageService> fileStorageService,
            Func<ErrorReportConfigInfo> errorReportConfigInfo,
            Lazy<IAppsFlyerServiceManager> appsFlyerServiceManager,
            string appVersion,
            bool isCompress,
            Lazy<ILogisService> logisService,
            Lazy<ILogDService> logDService,
            string userAgent = null
        )
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _lazyFileStorageService = fileStorageService ?? throw new ArgumentNullException(nameof(fileStorageService));
            _errorReportConfigInfo = errorReportConfigInfo ?? throw new ArgumentNullException(nameof(errorReportConfigInfo));
            _appsFlyerServiceManagerLazy = appsFlyerServiceManager ?? throw new ArgumentNullException(nameof(appsFlyerServiceManager));
            _lazyLogisService = logisService ?? throw new ArgumentNullException(nameof(logisService));
            _lazyLogDService = logDService ?? throw new ArgumentNullException(nameof(logDService));
            _appVersion = appVersion ?? throw new ArgumentNullException(nameof(appVersion));
            _userAgent = userAgent;
            _isCompress = isCompress;
            _keyInfos = new KeyInfos();
            _logServices = new ConcurrentDictionary<LogType, ILogService>();
            _logTypes = Enum.GetValues(typeof(LogType)).OfType<Enum>().ToList();
        }

        /// <summary>
        /// Each accessor below forces its Lazy on first read.
        /// </summary>
        private ILogger Logger
        {
            get
            {
                return _logger.Value;
            }
        }

        private IAppsFlyerServiceManager AppsFlyerServiceManager
        {
            get
            {
                return _appsFlyerServiceManagerLazy.Value;
            }
        }

        private IFileStorageService FileStorageService
        {
            get
            {
                return _lazyFileStorageService.Value;
            }
        }

        private ILogisService LogisService
        {
            get
            {
                return _lazyLogisService.Value;
            }
        }

        private ILogDService LogDService
        {
            get
            {
                return _lazyLogDService.Value;
            }
        }

        public void SetGlobalProperty(string key, string value)
        {
            // The AppInsights service is created here if this is its first use; a missing client
            // makes the call do nothing.
            GetService<AppInsightsLogService>(LogType.AppInsights)?.AppInsights?.SetGlobalProperty(key, value, _isCompress);
        }

        public string GetGlobalProperty(string key)
        {
            // Returns an empty string, never null, when the service, client or property is
            // missing.
            return GetService<AppInsightsLogService>(LogType.AppInsights)?.AppInsights?.GetGlobalProperty(key) ?? string.Empty;
        }

        public void Flush()
        {
            // Logis is flushed first through its own dependency, since it is not held in the
            // service dictionary; then each LogType is flushed through GetService.
            LogisService.Flush();
            foreach (var logType in _logTypes.OfType<LogType>())
            {
                GetService<ILogService>(logType)?.Flush();
            }
        }

        public void FlushWithSleep()
        {
            LogisService.Flush();
            foreach (var logType in _logTypes.OfType<LogType>())
            {
                GetService<ILogService>(logType)?.FlushWithSleep();
            }
        }

        public void ResetAppInsights(string appInsightsKey, string launcherId, ILogPropsBuildHandler logPropsBuildHandler = null)
        {
            GetService<AppInsightsLogService>(LogType.AppInsights)?.ResetClient(appInsightsKey, launcherId);
            // Replaces the property hook even when null is passed, which removes any earlier hook.
            this._logPropsBuildHandler = logPropsBuildHandler;
        }

        public void Dispose()
        {
            // Keys are copied to an array first so entries can be removed from the dictionary
            // during the loop.
            foreach (var logType in _logServices.Keys.ToArray())
            {
                Dispose(logType);
            }

            // Logis is disposed separately because it lives outside the dictionary; reading
            // LogisService here creates it if it was never used.
            LogisService?.Dispose();
        }

        public void Dispose(LogType logType)
        {
            // After removal, the next GetService call for this type builds a new service, except
            // MapLog, which needs AddMapLogService again.
            _logServices.TryRemove(logType, out var logService);
            logService?.Dispose();
        }

        public void SetAuthenticatedId(string userId)
        {
            // Passes an empty country along with the user id.
            GetService<AppInsightsLogService>(LogType.AppInsights)?.SetUserInfo(userId, string.Empty);
        }

        public void SetUserInfo(string userId, string country, string serviceRegion, int? companyCode)
        {
            // Only Logis receives this user context; the two-argument SetUserInfo overload goes to
            // the dictionary services instead.
            LogisService?.SetUserContext(userId, country, serviceRegion, companyCode);
        }

        public int MapSequence
        {
            get
            {
                // Reads -1 when no map log service or map logger has been added.
                return GetService<MapLogService>(LogType.MapLog)?.MapLogger?.Sequence ?? -1;
            }

            set
            {
                var mapLogService = GetService<MapLogService>(LogType.MapLog);

                // The value is dropped silently when no map logger is set up.
                if (mapLogService?.MapLogger != null)
                {
                    mapLogService.MapLogger.Sequence = value;
                }
            }
        }

        public void TrackEvent(string key, StringProps properties = null)
        {
            var appInsightsLogService = GetService<AppInsightsLogService>(LogType.AppInsights);
            // The hook runs before the service check, so it sees the properties even when nothing
            // is sent.
            _logPropsBuildHandler?.PrePropBuild(properties);

            if (appInsightsLogService == null)
            {
                return;
            }

            appInsightsLogService.AppInsights?.TrackEvent(key, properties?.Values, _isCompress);
        }

        /// <summary>
        /// These three events are raised again from the current map logger's events with the same
        /// sender; AddMapLogService manages the subscriptions.
        /// </summary>
        public event EventHandler<string> MapSendError;
        public event EventHandler OccurredHeartBeat;
        public event EventHandler OccurredGameMonitored;

        public void SetMapInfo(string osVersion, string countryCode, string timeZone, string macAddress, string deviceModel)
        {
            var mapLogService = GetService<MapLogService>(LogType.MapLog);

            if (mapLogService?.MapLogger != null)
            {
                mapLogService.MapLogger.Info.OsVersion = osVersion;
                mapLogService.MapLogger.Info.CountryCode = countryCode;
                mapLogService.MapLogger.Info.TimeZone = timeZone;
                mapLogService.MapLogger.Info.MacAddress = macAddress;
                mapLogService.MapLogger.Info.DeviceModel = deviceModel;
            }
        }

        public void StopAppsFlyerService()
        {
            AppsFlyerServiceManager.StopServices();
        }

        public void AddAppsFlyerServices(IEnumerable<AppsFlyerServiceInfo> appsFlyerServiceInfos)
        {
            AppsFlyerServiceManager.AddAppsFlyerServiceAsync(appsFlyerServiceInfos);
        }

        public IEnumerable<string> GetAppsFlyerServiceKeys()
        {
            return AppsFlyerServiceManager.GetServiceKeys();
        }

        /// <summary>
        /// Convenience overload with no properties and no Logis payload.
        /// </summary>
        public void WriteLog(string key, LogType specificLogTypes = DefaultLogType, MapType? mapType = null, string tracker = null)
        {
            WriteLog(key, (StringProps)null, specificLogTypes, mapType, tracker, (ILogisLogPayload)null);
        }

        /// <summary>
        /// Fans one record out: Logger (File, or a category) to the local log, AppInsights as a page view,
        /// mapType to the map log, and the payload to Logis.
        /// </summary>
        public void WriteLog(string key, StringProps strProps, LogType specificLogTypes = DefaultLogType, MapType? mapType = null, string tracker = null, ILogisLogPayload payload = null)
        {
            // Any flag outside RemoteLogTypes sends the record to the local log. Example: with
            // DefaultLogType the Logger bit falls outside, so the key goes to the local log at
            // Info; adding LogType.Error raises the level to Error.
            if ((specificLogTypes & ~RemoteLogTypes) != 0)
            {
                WriteLogCore(key, tracker, strProps, specificLogTypes.HasFlag(LogType.Error) ? LogLevel.Error : LogLevel.Info);
            }

            if (specificLogTypes.HasFlag(LogType.AppInsights))
            {
                WriteAppInsightsCore(key, tracker, strProps);
            }

            // The map log is chosen by mapType alone, whatever specificLogTypes holds.
            if (mapType.HasValue)
            {
                WriteMapLogCore(mapType.Value);
            }

            // Logis needs both its flag and a payload, so the string-only overload sends nothing
            // to Logis even with the default flags.
            if (payload != null && specificLogTypes.HasFlag(LogType.Logis))
            {
                WriteLog(payload);
            }
        }

        public void WriteException(Exception e, string key, StringProps strProps = null, LogType specificLogTypes = LogType.Logger | LogType.Logis, string tracker = null)
        {
            // An exception that carries its own params and Logis key is logged with them.
            var exceptionParam = e as IExceptionParam;
            // If the exception carries no params, or its params are null, a fresh ExceptionParams
            // is used; SetExceptionData then fills it from e.
            var exceptionParams = exceptionParam?.ExceptionParam ?? new ExceptionParams();
            exceptionParams.SetExceptionData(e);
            // Without IExceptionParam, the payload uses the general LogisLogKeys.Exception key.
            WriteExceptionCore(e, key, strProps, specificLogTypes, tracker, false, ExceptionPayload.Exception(exceptionParam?.LogisLogKey ?? LogisLogKeys.Exception, exceptionParams));
        }

        public void WriteCrash(Exception e, string key, StringProps strProps = null, LogType specificLogTypes = LogType.Logger | LogType.Logis, ErrorReportParams errorReportParams = null)
        {
            // Crash reports carry no tracker; the params are filled from the exception before
            // being wrapped in a crash payload.
            errorReportParams = errorReportParams ?? new ErrorReportParams();
            errorReportParams.SetExceptionData(e);
            WriteExceptionCore(e, key, strProps, specificLogTypes, null, true, ErrorReportPayload.Crash(errorReportParams));
        }

        /// <summary>
        /// Shared by WriteException and WriteCrash. The same flag test as WriteLog picks the local
        /// log, AppInsights gets the exception with tracker-tagged properties, and Logis gets the
        /// prebuilt payload whenever its flag is set.
        /// </summary>
        private void WriteExceptionCore(Exception e, string key, StringProps strProps, LogType specificLogTypes, string tracker, bool isCrash, ILogisLogPayload payload)
        {
            if ((specificLogTypes & ~RemoteLogTypes) != 0)
            {
                var loggerService = GetService<LoggerService>(LogType.Logger);
                // With null props the text is the key plus a space, and Trim leaves just the key.
                var message = GetTrackerMessage(tracker, $"{key} {strProps}".Trim());
                if (isCrash)
                {
                    loggerService?.WriteCrash(e, message);
                }
                else
                {
                    loggerService?.WriteException(e, message);
                }
            }

            if (specificLogTypes.HasFlag(LogType.AppInsights))
            {
                var appInsights = GetService<AppInsightsLogService>(LogType.AppInsights)?.AppInsights;
                if (appInsights == null)
                {
                    // When AppInsights cannot be reached, a LoggerNotFoundException wrapping e is
                    // written to the local log instead.
                    WriteLoggerNotFoundMessage(LogType.AppInsights, key, tracker, e);
                }
                else
                {
                    _logPropsBuildHandler?.PrePropBuild(strProps);
                    appInsights.TrackException(e, _isCompress, CreateStringPropsWithTracker(strProps, tracker)?.Values, _appInsightsWriteHandler);
                }
            }

            if (specificLogTypes.HasFlag(LogType.Logis))
            {
                WriteLog(payload);
            }
        }

        public void WriteLog(
            MapCategory mapCategory,
            MapCustomName mapCustomName,
            MapCustomParams mapCustomParams,
            StringProps strProps,
            NumberProps numProps = null,
            string appGroupCode = null,
            MapType specificMapTypes = MapType.Start | MapType.End
        )
        {
            // Only the default Start | End value lets the custom map record through; any other
            // value returns without writing.
            if (specificMapTypes != (MapType.Start | MapType.End)) return;

            // No push id is passed here; WriteCustomLogWithPush supplies one.
            GetService<MapLogService>(LogType.MapLog)?.WriteCustom(
                mapCategory,
                mapCustomName,
                strProps?.Values,
                numProps?.Values,
                mapCustomParams,
                null,
                appGroupCode
            );
        }

        public void WriteLog(EntityButtonType entityButtonType, EntityActionType entityActionType = default,
            EntityPositionType entityPositionType = default, string customPositionValue = null, DataMessage customData = null)
        {
            // LogD writes are skipped when the LogD dependency yields null, because
            // CreateLogService then returns no service.
            GetService<LogDSystemService>(LogType.LogD)?.WriteLog(entityButtonType, entityActionType, entityPositionType, customPositionValue, customData);
        }

        public void WriteLog(string depthType, string buttonType, DataMessage customData = null)
        {
            GetService<LogDSystemService>(LogType.LogD)?.WriteLog(depthType, buttonType, customData);
        }

        public void WriteLog(LogId logId, string actorGameCode = null, string actorGameAccountId = null, long? entityRoomId = null, string entityRoomName = null,
            string entityRoomType = null, string entityRoomEnter = null, string entityRoomInformation = null, long? dataNumber1 = null, long? dataNumber2 = null,
            long? dataNumber3 = null, long? dataNumber4 = null, long? dataNumber5 = null, string dataString1 = null, string dataString2 = null,
            string dataString3 = null, string dataString4 = null, string dataString5 = null, string dataString6 = null, string dataString7 = null,
            string targetGameCode = null, string targetGameServer = null, string targetAccountId = null, string targetGameCharacterId = null, long? targetChattingUserId = null,
            string targetString1 = null, string targetString2 = null)
        {
            GetService<LogDSystemService>(LogType.LogD)?.WriteLog(logId, actorGameCode, actorGameAccountId, entityRoomId, entityRoomName,
                entityRoomType, entityRoomEnter, entityRoomInformation, dataNumber1, dataNumber2, dataNumber3, dataNumber4, dataNumber5, dataString1, dataString2,
                dataString3, dataString4, dataString5, dataString6, dataString7, targetGameCode, targetGameServer, targetAccountId, targetGameCharacterId, targetChattingUserId,
                targetString1, targetString2);
        }

        public void Upload(IEnumerable<string> files, string trackingId, string folderName,
            Action<IDictionary<string, string>> onCompleted, Action<IDictionary<string, string>> onError = null, int timeoutSecond = 10)
        {
            // The upload goes to the service stored under LogType.S3, which is created on first
            // use from the error report config factory.
            GetService<AwsService>(LogType.S3)?.Upload(files, trackingId, folderName, onCompleted, onError, timeoutSecond);
        }

        public void WriteCustomLogWithPush(string pushId, MapCustomName mapCustomName)
        {
            // An empty push id is noted in the local log, and nothing goes to the map log.
            if (string.IsNullOrEmpty(pushId))
            {
                WriteLog("[WriteCustomLogWithPush] pushId is empty", LogType.Logger);
                return;
            }

            GetService<MapLogService>(LogType.MapLog)?.WriteCustom(MapCategory.Push, mapCustomName, null, null, null, pushId, null);
        }

        public async Task WriteLogAsync(string key, string gameId, string countryCode, AppsFlyerParameterBase appsFlyerParameters)
        {
            if (string.IsNullOrEmpty(key))
            {
                WriteLog("[WriteLogAsync] key is empty", LogType.Logger);
                return;
            }

            // The service is looked up by game id; when none comes back, nothing is sent or
            // logged.
            var service = AppsFlyerServiceManager.GetAppsFlyerService(gameId);

            if (service != null)
            {
                // Null members of the parameters object are left out of the JSON, so they never
                // appear in the event.
                var propsValue = JObject.FromObject(appsFlyerParameters, new JsonSerializer
                {
                    NullValueHandling = NullValueHandling.Ignore,
                });

                // ConfigureAwait(false) lets the rest run on any thread. The result text and each
                // send callback are written to the local log.
                var sendResult = await service.SendLogEventAsync(key, countryCode, propsValue, OnAppsFlyerSendData).ConfigureAwait(false);
                WriteLog($"[{nameof(WriteLogAsync)}] Appsflyer result: {sendResult}", LogType.Logger);
            }
        }

        public void SetUserInfo(string userId, string accountCountry)
        {
            // Reaches every service that exists or can be created, so this also builds those not
            // yet used.
            foreach (var logType in _logTypes.OfType<LogType>())
            {
                GetService<ILogService>(logType)?.SetUserInfo(userId, accountCountry);
            }
        }

        public void WriteLog(ILogisLogPayload payload)
        {
            // Messages that Logis reports back through the callback are written to the local log.
            LogisService?.WriteLog(payload, message => WriteLog(message, LogType.Logger));
        }

        private string GetExceptionAssembly(Exception exception)
        {
            // Prefers the full name of the assembly holding the method from
            // GetExceptionMethodBase, else falls back to exception.Source.
            return GetExceptionMethodBase(exception)?.Module?.Assembly?.FullName ?? exception?.Source;
        }

        /// <summary>
        /// Returns Namespace.Type.Method when the declaring type is known and the bare method name
        /// otherwise. When no method is found, it returns the TargetSite text.
        /// </summary>
        private string GetExceptionMethod(Exception exception)
        {
            var methodBase = GetExceptionMethodBase(exception);
            var declaringType = methodBase?.DeclaringType?.FullName;

            if (methodBase == null)
            {
                return exception?.TargetSite?.ToString();
            }

            if (!string.IsNullOrEmpty(declaringType))
            {
                return $"{declaringType}.{methodBase.Name}";
            }

            return methodBase.Name;
        }

        /// <summary>
        /// Takes the first stack frame that names a method, which in an exception trace is the
        /// frame where it was thrown. Falls back to TargetSite when no frame names one; file
        /// information is not collected.
        /// </summary>
        private MethodBase GetExceptionMethodBase(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }

            var trace = new System.Diagnostics.StackTrace(exception, false);
            var stackFrames = trace.GetFrames() ?? Array.Empty<System.Diagnostics.StackFrame>();

            foreach (var stackFrame in stackFrames)
            {
                var method = stackFrame.GetMethod();

                if (method != null)
                {
                    return method;
                }
            }

            return exception.TargetSite;
        }

        private void OnAppsFlyerSendData(Formula.AppsFlyer.Models.SendData sendData)
        {
            WriteLog($"[AppsFlyer][{nameof(OnAppsFlyerSendData)}] {sendData}", LogType.Logger);
        }

        private void WriteLogCore(string key, string tracker, StringProps strProps, LogLevel logLevel)
        {
            var loggerService = GetService<LoggerService>(LogType.Logger);
            // Properties are printed only when there is at least one value, so an empty set adds
            // nothing.
            var stringProps = (strProps?.Values?.Any() == true) ? strProps.ToString() : string.Empty;
            // Registered keys are bracketed: key Login with props p gives "[Login] p", while an
            // unregistered key gives "Login p". The trimmed text then gets the tracker prefix.
            var messageWithProperty = _keyInfos.LogKeysProperties.Contains(key)
                ? $"[{key}] {stringProps}"
                : $"{key} {stringProps}";

            if (loggerService == null)
            {
                return;
            }

            loggerService.Write(GetTrackerMessage(tracker, messageWithProperty.Trim()), logLevel);
        }

        private void WriteAppInsightsCore(string key, string tracker, StringProps strProps)
        {
            var appInsightsLogService = GetService<AppInsightsLogService>(LogType.AppInsights);

            // Only keys listed in LogKeysProperties reach AppInsights as page views; any other key
            // produces a note in the local log instead.
            if (_keyInfos.LogKeysProperties.Contains(key))
            {
                _logPropsBuildHandler?.PrePropBuild(strProps);
                strProps = CreateStringPropsWithTracker(strProps, tracker);

                if (appInsightsLogService != null)
                {
                    appInsightsLogService.AppInsights?.TrackPageView(key, strProps?.Values, _isCompress);
                }
            }
            else
            {
                // Goes through WriteLog with Logger only, so the note cannot loop back into
                // AppInsights.
                WriteLog($"'{key}'는 LogKeys에 등록되지 않은 키 입니다. 확인해주세요.", LogType.Logger);
            }
        }

        private void WriteMapLogCore(MapType mapType)
        {
            var mapLogService = GetService<MapLogService>(LogType.MapLog);

            // Only Install, Start and End are handled; any other value writes nothing.
            switch (mapType)
            {
                case MapType.Install:
                {
                    mapLogService?.WriteInstall(null, null);
                    break;
                }

                case MapType.Start:
                {
                    mapLogService?.WriteStart(null, null);
                    break;
                }

                case MapType.End:
                {
                    mapLogService?.WriteEnd(null, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Reports a missing back end as a LoggerNotFoundException on the local log, keeping the
        /// original exception as its inner exception.
        /// </summary>
        private void WriteLoggerNotFoundMessage(LogType logType, string key, string tracker, Exception exception)
        {
            var loggerService = GetService<LoggerService>(LogType.Logger);

            loggerService.WriteException(new LoggerNotFoundException(logType, exception), GetTrackerMessage(tracker, key));
        }

        /// <summary>
        /// Subscribes the new logger first. If a map service exists, it unsubscribes the old logger
        /// and swaps in the new one, so the handler's events follow only the current logger.
        /// Passing the same logger again leaves one subscription: one extra += followed by one -=.
        /// </summary>
        internal void AddMapLogService(IMapLogger mapLogger)
        {
            mapLogger.MapSendError += OnMapSendError;
            mapLogger.OccurredGameMonitored += OnOccurredGameMonitored;
            mapLogger.OccurredHeartBeat += OnOccurredHeartBeat;

            var mapLogService = GetService<MapLogService>(LogType.MapLog);

            if (mapLogService != null)
            {
                mapLogService.MapLogger.MapSendError -= OnMapSendError;
                mapLogService.MapLogger.OccurredGameMonitored -= OnOccurredGameMonitored;
                mapLogService.MapLogger.OccurredHeartBeat -= OnOccurredHeartBeat;

                mapLogService.SetMapLogger(mapLogger);

                return;
            }

            // The first call creates the map service; CreateLogService never builds one, so MapLog
            // stays absent until this runs.
            _logServices.TryAdd(LogType.MapLog, new MapLogService(mapLogger));
        }

        private void OnOccurredHeartBeat(object sender, EventArgs e)
        {
            OccurredHeartBeat?.Invoke(sender, e);
        }

        private void OnOccurredGameMonitored(object sender, EventArgs e)
        {
            OccurredGameMonitored?.Invoke(sender, e);
        }

        private void OnMapSendError(object sender, MapErrorResult e)
        {
            MapSendError?.Invoke(sender, e.ToString());
        }

        /// <summary>
        /// Looks up the exact LogType key. On a miss it builds the service and caches it only if
        /// one was built, so types that yield null are retried on every call. The cast returns null
        /// when the cached service is not a TLogService.
        /// </summary>
        private TLogService GetService<TLogService>(LogType logType) where TLogService : class, ILogService
        {
            if (_logServices.TryGetValue(logType, out var logService))
            {
                return logService as TLogService;
            }

            logService = CreateLogService(logType);

            if (logService != null)
            {
                _logServices.TryAdd(logType, logService);
            }

            return logService as TLogService;
        }

        private ILogService CreateLogService(LogType logType)
        {
            switch (logType)
            {
                case LogType.Logger:
                    return new LoggerService(Logger);

                case LogType.AppInsights:
                    // Each new AppInsights service gets a new write handler, and the previous
                    // handler is disposed first.
                    _appInsightsWriteHandler?.Dispose();
                    _appInsightsWriteHandler = null;
                    _appInsightsWriteHandler = new AppInsightsWriteHandler(FileStorageService, this);
                    return new AppInsightsLogService(_appVersion, _userAgent);

                case LogType.S3:
                    return new AwsService(_errorReportConfigInfo);

                case LogType.LogD:
                    // Returns null when the LogD dependency yields null, leaving nothing cached.
                    return LogDService != null ? new LogDSystemService(LogDService) : null;

                default:
                    // Any other type, MapLog included, yields no service here.
                    return null;
            }
        }

        private string GetTrackerMessage(string tracker, string message)
        {
            // A non-blank tracker that is not registered is noted in the local log and shown as
            // Uncategorized.
            if (!string.IsNullOrWhiteSpace(tracker) && !_keyInfos.LogTrackersProperties.Contains(tracker))
            {
                GetService<LoggerService>(LogType.Logger)?.Write($"'{tracker}'는 LogTrackers에 등록되지 않은 키 입니다. 확인해주세요.");
                tracker = null;
            }

            // The tracker is left-aligned in 15 columns: tracker Game and message m give "Game"
            // plus 11 spaces, then " - m".
            return $"{tracker ?? "Uncategorized",-15} - {message}";
        }

        private StringProps CreateStringPropsWithTracker(StringProps stringProps, string tracker)
        {
            // A registered tracker is added as a LogTrackers property, creating the property set
            // if needed; any other tracker leaves the properties unchanged.
            if (_keyInfos.LogTrackersProperties.Contains(tracker))
            {
                stringProps = stringProps ?? new StringProps();
                stringProps.Add("LogTrackers", tracker);
            }
            return stringProps;
        }
    }
}
