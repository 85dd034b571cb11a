using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;

namespace ZalvoMex.Tests.ViewCore
{
    /// <summary>Keeps the exceptions written to it; every other member does nothing.</summary>
    internal sealed class RecordingLogHandler : ILogHandler
    {
        public ConcurrentQueue<(Exception Exception, LogType LogType)> Exceptions { get; } = new ConcurrentQueue<(Exception, LogType)>();

        public void WriteException(Exception e, string key, StringProps strProps, LogType specificLogTypes, string tracker) => Exceptions.Enqueue((e, specificLogTypes));

        public int MapSequence { get; set; }
        public void WriteLog(string key, LogType specificLogTypes, MapType? mapType, string tracker) { }
        public void WriteLog(string key, StringProps strProps, LogType specificLogTypes, MapType? mapType, string tracker, ILogisLogPayload payload) { }
        public void WriteLog(ILogisLogPayload payload) { }
        public void WriteLog(MapCategory mapCategory, MapCustomName mapCustomName, MapCustomParams mapCustomParams, StringProps strProps, NumberProps numProps, string appGroupCode, MapType specificMapTypes) { }
        public void WriteLog(EntityButtonType entityButtonType, EntityActionType entityActionType, EntityPositionType entityPositionType, string customPositionValue, DataMessage customData) { }
        public void WriteLog(string depthType, string buttonType, DataMessage customData) { }
        public void WriteLog(LogId logId, string actorGameCode, string actorGameAccountId, long? entityRoomId, string entityRoomName, string entityRoomType, string entityRoomEnter, string entityRoomInformation, long? dataNumber1, long? dataNumber2, long? dataNumber3, long? dataNumber4, long? dataNumber5, string dataString1, string dataString2, string dataString3, string dataString4, string dataString5, string dataString6, string dataString7, string targetGameCode, string targetGameServer, string targetAccountId, string targetGameCharacterId, long? targetChattingUserId, string targetString1, string targetString2) { }
        public Task WriteLogAsync(string key, string gameId, string countryCode, AppsFlyerParameterBase appsFlyerParameters) => Task.CompletedTask;
        public void WriteCustomLogWithPush(string pushId, MapCustomName mapCustomName) { }
        public void WriteCrash(Exception e, string key, StringProps strProps, LogType specificLogTypes, ErrorReportParams errorReportParams) { }
        public void Flush() { }
        public void FlushWithSleep() { }
        public void Dispose() { }
        public void Dispose(LogType logType) { }
        public void Upload(IEnumerable<string> files, string trackingId, string folderName, Action<IDictionary<string, string>> onCompleted, Action<IDictionary<string, string>> onError, int timeoutSecond) { }
        public void SetUserInfo(string userId, string accountCountry) { }
        public void SetUserInfo(string userId, string country, string serviceRegion, int? companyCode) { }
        public event EventHandler<string> MapSendError;
        public event EventHandler OccurredHeartBeat;
        public event EventHandler OccurredGameMonitored;
        public void SetMapInfo(string osVersion, string countryCode, string timeZone, string macAddress, string deviceModel) { }
        public void StopAppsFlyerService() { }
        public void AddAppsFlyerServices(IEnumerable<AppsFlyerServiceInfo> appsFlyerServiceInfos) { }
        public IEnumerable<string> GetAppsFlyerServiceKeys() => Array.Empty<string>();
    }
}
