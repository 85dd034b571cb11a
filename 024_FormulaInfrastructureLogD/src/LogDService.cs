/*
 * Builds log records and posts them to a logging endpoint through the inherited web API base. Each
 * public WriteLogAsync overload turns its arguments into actor, entity, data and target messages
 * and hands them to WriteLogCoreAsync. That method stamps the next sequence number and fills a
 * missing data or target with an empty message. It then wraps the single record in a list and
 * posts it to LoggingUri. The sequence counter is instance state shared by all three overloads and
 * ResetSequence. CreateRestRequest adds a publisher header to each request the base builds, and a
 * session header when one is present.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Core.Handlers;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Services.Core;
using RestSharp;

namespace Formula.Infrastructure.LogD
{
    public class LogDService : WebApiServiceCore, ILogDService
    {
        private readonly ICorePropertyHandler _corePropertyHandler;
        private readonly string _deviceId;
        private readonly string _publisherName;
        /// <summary>
        /// Next sequence number to stamp. It starts at 1, grows by one for each record built, and
        /// ResetSequence sets it back to 1.
        /// </summary>
        private int _sequence = 1;
        private const string LogDSendUri = "/logd/log/send";
        public string LoggingUri { get; }

        /// <summary>
        /// Read from the property handler each time a request is built, so a session ID changed
        /// there is picked up without rebuilding the service.
        /// </summary>
        private string UserFlowSessionId => _corePropertyHandler.UserFlowSessionId;
        public LogDService(string host, string deviceId, string publisherName, ICorePropertyHandler corePropertyHandler) : base(host)
        {
            _deviceId = deviceId;
            _publisherName = publisherName;
            // Only the handler is null-checked; deviceId and publisherName are stored as given.
            _corePropertyHandler = corePropertyHandler ?? throw new ArgumentNullException(nameof(corePropertyHandler));
            // Plain concatenation: host "svc" gives "svc/logd/log/send", and any trailing slash on
            // host is kept as-is.
            LoggingUri = host + LogDSendUri;
        }

        public void ResetSequence()
        {
            _sequence = 1;
        }

        /// <summary>
        /// Logs a ButtonClicked record. The country code and user ID land in the actor's String1
        /// and String2, and the entity keys come from the enum attributes.
        /// </summary>
        public Task WriteLogAsync(string countryCode, string userId, 
            EntityButtonType entityButtonType, 
            EntityActionType entityActionType = EntityActionType.Click, 
            EntityPositionType entityPositionType = EntityPositionType.Empty, 
            string customPositionValue = null, DataMessage customData = null)
        {
            var actorMessage = new ActorMessage(_deviceId, countryCode, userId);
            var entityMessage = new EntityMessage(entityButtonType, entityActionType, entityPositionType, customPositionValue);
            return WriteLogCoreAsync(LogId.ButtonClicked, actorMessage, entityMessage, customData);
        }

        /// <summary>
        /// Same record as above, but depth and button come as raw strings. EntityMessage's defaults
        /// then set the action to Click and the position to Empty.
        /// </summary>
        public Task WriteLogAsync(string countryCode, string userId, string depthType, string buttonType, DataMessage customData = null)
        {
            var actorMessage = new ActorMessage(_deviceId, countryCode, userId);
            var entityMessage = new EntityMessage(depthType, buttonType);
            return WriteLogCoreAsync(LogId.ButtonClicked, actorMessage, entityMessage, customData);
        }

        /// <summary>
        /// Logs any LogId with each field supplied by the caller; arguments left out stay null.
        /// Unlike the other overloads, this one always builds its own data and target messages, so
        /// no empty defaults are substituted.
        /// </summary>
        public Task WriteLogAsync(LogId logId,
            string actorGameCode = null, string actorGameAccountId = null, string actorString1 = null, string actorString2 = null,
            long? entityRoomId = null, string entityRoomName = null, string entityRoomType = null, string entityRoomEnter = null, string entityRoomInformation = null,
            long? dataNumber1 = null, long? dataNumber2 = null, long? dataNumber3 = null, long? dataNumber4 = null, long? dataNumber5 = null,
            string dataString1 = null, string dataString2 = null, string dataString3 = null, string dataString4 = null, string dataString5 = null, string dataString6 = null, string dataString7 = null,
            string targetGameCode = null, string targetGameServer = null, string targetAccountId = null, string targetGameCharacterId = null, long? targetChattingUserId = null, string targetString1 = null, string targetString2 = null)
        {
            // String1 and String2 set here take the slots that the button-click paths use for the
            // country code and user ID; the constructor left them null.
            var actorMessage = new ActorMessage(_deviceId)
            {
                GameCode = actorGameCode,
                GameAccountId = actorGameAccountId,
                String1 = actorString1,
                String2 = actorString2
            };
            
            var entityMessage = new EntityMessage
            {
                RoomId = entityRoomId,
                RoomName = entityRoomName,
                RoomType = entityRoomType,
                RoomEnter = entityRoomEnter,
                RoomInfo = entityRoomInformation
            };

            var customData = new DataMessage
            {
                CustomNumber1 = dataNumber1,
                CustomNumber2 = dataNumber2,
                CustomNumber3 = dataNumber3,
                CustomNumber4 = dataNumber4,
                CustomNumber5 = dataNumber5,
                CustomString1 = dataString1,
                CustomString2 = dataString2,
                CustomString3 = dataString3,
                CustomString4 = dataString4,
                CustomString5 = dataString5,
                CustomString6 = dataString6,
                CustomString7 = dataString7
            };

            var targetMessage = new TargetMessage
            {
                GameCode = targetGameCode,
                GameServer = targetGameServer,
                GameAccountId = targetAccountId,
                GameCharacterId = targetGameCharacterId,
                ChattingUserId = targetChattingUserId,
                String1 = targetString1,
                String2 = targetString2
            };
            
            return WriteLogCoreAsync(logId, actorMessage, entityMessage, customData, targetMessage);
        }
        /// <summary>
        /// The publisher header goes on every request built by the base. The session header is
        /// added only when the handler's session ID is non-empty.
        /// </summary>
        protected override RestRequest CreateRestRequest(Method method, string resource, Action<RestRequest> requestConfig = null)
        {
            var request = base.CreateRestRequest(method, resource, requestConfig);
            request.AddHeader("X-Nc-Publisher", _publisherName);

            if (string.IsNullOrEmpty(UserFlowSessionId) == false)
            {
                request.AddHeader("X-PP-Sid", UserFlowSessionId);
            }
            return request;
        }

        private async Task WriteLogCoreAsync(LogId logId, ActorMessage actorMessage, EntityMessage entityMessage, DataMessage customData = null, TargetMessage targetMessage = null)
        {
            // Post-increment: the record takes the current value, say 1, and the field becomes 2
            // for the next call. The increment happens when the record is built, before the post
            // runs.
            var logDMessage = new LogDMessage(logId, _sequence++, actorMessage, entityMessage, customData ?? new DataMessage(), targetMessage ?? new TargetMessage());
            // The endpoint is sent a list, which here always holds exactly one record.
            var logDMessageList = new List<LogDMessage>() { logDMessage };
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            await PostAsync(LoggingUri, logDMessageList).ConfigureAwait(false);
        }
    }
}
