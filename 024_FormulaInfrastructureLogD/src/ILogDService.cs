/*
 * Declares the logging contract: three ways to send one log record, plus a reset of the sequence
 * counter. Two overloads log a button click from a country code and a user ID. They take either
 * typed enums or raw depth and button strings. The third takes any log ID and fills every actor,
 * entity, data and target slot directly. The interface extends IDisposable.
 */
using System;
using System.Threading.Tasks;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;

namespace Formula.Infrastructure.LogD
{
    public interface ILogDService : IDisposable
    {
        /// <summary>
        /// No defaults are declared here for the action and position, so callers going through the
        /// interface must pass both.
        /// </summary>
        Task WriteLogAsync(string countryCode, string userId, 
            EntityButtonType entityButtonType,
            EntityActionType entityActionType ,
            EntityPositionType entityPositionType ,
            string customPositionValue = null, DataMessage customData = null);

        Task WriteLogAsync(string countryCode, string userId, 
            string depthType,
            string buttonType, DataMessage customData = null);

        Task WriteLogAsync(LogId logId,
            string actorGameCode = null, string actorGameAccountId = null, string actorString1 = null, string actorString2 = null,
            long? entityRoomId = null, string entityRoomName = null, string entityRoomType = null, string entityRoomEnter = null, string entityRoomInformation = null,
            long? dataNumber1 = null, long? dataNumber2 = null, long? dataNumber3 = null, long? dataNumber4 = null, long? dataNumber5 = null,
            string dataString1 = null, string dataString2 = null, string dataString3 = null, string dataString4 = null, string dataString5 = null, string dataString6 = null, string dataString7 = null,
            string targetGameCode = null, string targetGameServer = null, string targetAccountId = null, string targetGameCharacterId = null, long? targetChattingUserId = null, string targetString1 = null, string targetString2 = null);

        /// <summary>
        /// Restarts numbering, so the next record sent carries sequence 1 again.
        /// </summary>
        void ResetSequence();
    }
}
