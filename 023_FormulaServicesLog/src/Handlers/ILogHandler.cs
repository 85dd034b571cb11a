/*
 * Contract for the logging front end. It offers WriteLog overloads for several payload shapes,
 * exception and crash writers, and flush and dispose calls. It also covers file upload with
 * callbacks, user and device context setters, events, and AppsFlyer service management. The
 * string-key overloads default their LogType flags to Logger | Logis, which is 1 | 32 = 33.
 * LogHandlerExtension builds its upload helpers on Upload.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Handlers
{
    public interface ILogHandler
    {
        int MapSequence { get; set; }
        /// <summary>
        /// Minimal key-based entry; mapType and tracker stay null when omitted.
        /// </summary>
        void WriteLog(string key,
            LogType specificLogTypes = LogType.Logger | LogType.Logis,
            MapType? mapType = null,
            string tracker = null);

        /// <summary>
        /// Extends the key-based form with StringProps and an optional Logis payload.
        /// </summary>
        void WriteLog(string key,
            StringProps strProps,
            LogType specificLogTypes = LogType.Logger | LogType.Logis,
            MapType? mapType = null,
            string tracker = null,
            ILogisLogPayload payload = null);

        /// <summary>
        /// Payload-only form; the entry's key comes from the payload's LogisLogKeys Key.
        /// </summary>
        void WriteLog(ILogisLogPayload payload);

        /// <summary>
        /// Map custom event; specificMapTypes defaults to MapType.Custom (3).
        /// </summary>
        void WriteLog(MapCategory mapCategory,
            MapCustomName mapCustomName,
            MapCustomParams mapCustomParams,
            StringProps strProps = null,
            NumberProps numProps = null,
            string appGroupCode = null,
            MapType specificMapTypes = MapType.Custom);

        /// <summary>
        /// The three enum parameters default to each enum's zero value.
        /// </summary>
        void WriteLog(EntityButtonType entityButtonType,
            EntityActionType entityActionType = default,
            EntityPositionType entityPositionType = default,
            string customPositionValue = null,
            DataMessage customData = null);

        void WriteLog(string depthType, string buttonType, DataMessage customData = null);

        /// <summary>
        /// Every parameter except logId is optional and defaults to null.
        /// </summary>
        void WriteLog(LogId logId,
            string actorGameCode = null,
            string actorGameAccountId = null,
            long? entityRoomId = null,
            string entityRoomName = null,
            string entityRoomType = null,
            string entityRoomEnter = null,
            string entityRoomInformation = null,
            long? dataNumber1 = null,
            long? dataNumber2 = null,
            long? dataNumber3 = null,
            long? dataNumber4 = null,
            long? dataNumber5 = null,
            string dataString1 = null,
            string dataString2 = null,
            string dataString3 = null,
            string dataString4 = null,
            string dataString5 = null,
            string dataString6 = null,
            string dataString7 = null,
            string targetGameCode = null,
            string targetGameServer = null,
            string targetAccountId = null,
            string targetGameCharacterId = null,
            long? targetChattingUserId = null,
            string targetString1 = null,
            string targetString2 = null);

        /// <summary>
        /// The only awaitable write in the contract.
        /// </summary>
        Task WriteLogAsync(string key,
            string gameId,
            string countryCode,
            AppsFlyerParameterBase appsFlyerParameters);

        /// <summary>
        /// Takes a push id with a MapCustomName; compare ToNameString, which uses a push id only
        /// for Open and Receive.
        /// </summary>
        void WriteCustomLogWithPush(string pushId,
            MapCustomName mapCustomName);

        void WriteException(Exception e,
            string key,
            StringProps strProps = null,
            LogType specificLogTypes = LogType.Logger | LogType.Logis,
            string tracker = null);

        /// <summary>
        /// Same shape as WriteException, but it takes ErrorReportParams in place of a tracker.
        /// </summary>
        void WriteCrash(Exception e,
            string key,
            StringProps strProps = null,
            LogType specificLogTypes = LogType.Logger | LogType.Logis,
            ErrorReportParams errorReportParams = null);

        void Flush();

        void FlushWithSleep();

        /// <summary>
        /// ILogHandler does not extend IDisposable, so a using statement on an ILogHandler-typed
        /// variable does not compile; Dispose must be called explicitly.
        /// </summary>
        void Dispose();

        void Dispose(LogType logType);

        /// <summary>
        /// The outcome is reported only through the callbacks; timeoutSecond defaults to 10, the
        /// same as DefaultTimeout in LogHandlerExtension.
        /// </summary>
        void Upload(
            IEnumerable<string> files,
            string trackingId,
            string folderName,
            Action<IDictionary<string, string>> onCompleted,
            Action<IDictionary<string, string>> onError = null,
            int timeoutSecond = 10);

        void SetUserInfo(string userId, string accountCountry);

        /// <summary>
        /// Wider overload; companyCode may be null.
        /// </summary>
        void SetUserInfo(string userId, string country, string serviceRegion, int? companyCode);

        /// <summary>
        /// The only event here carrying data, a string; the other two use plain EventArgs.
        /// </summary>
        event EventHandler<string> MapSendError;

        event EventHandler OccurredHeartBeat;

        event EventHandler OccurredGameMonitored;

        void SetMapInfo(string osVersion, string countryCode, string timeZone, string macAddress, string deviceModel);

        void StopAppsFlyerService();

        void AddAppsFlyerServices(IEnumerable<AppsFlyerServiceInfo> appsFlyerServiceInfos);

        IEnumerable<string> GetAppsFlyerServiceKeys();
    }
}
