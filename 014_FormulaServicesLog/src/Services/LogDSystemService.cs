/*
 * Adapts an ILogDService to the log service interface and attaches the user id and account country
 * last given to SetUserInfo to every entry written. The three WriteLog overloads differ only in
 * how an entry is described: by button, action and position types; by depth and button strings; or
 * by a log id with many optional actor, room, data and target fields. Flushing is delegated only
 * when the wrapped service also implements ILogisServiceCore.
 */
using System;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;
using Formula.Infrastructure.LogD.Models;
using Formula.Infrastructure.Logis.Core;
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Services
{
	public class LogDSystemService : ILogService
	{
		private readonly ILogDService _logDService;

		private string _accountCountry;

		/// <summary>
		/// Null until SetUserInfo is called, so entries written before that carry no user id or
		/// country.
		/// </summary>
		private string _userId;

		public LogDSystemService(ILogDService logDService)
		{
			_logDService = logDService ?? throw new ArgumentNullException("logDService");
		}

		public LogType LogType => LogType.LogDSystem;

		public void Dispose()
		{
			// Resets the wrapped service's sequence instead of disposing it, so the service itself
			// stays undisposed.
			_logDService.ResetSequence();
		}

		public void SetUserInfo(string userId, string accountCountry)
		{
			_userId = userId;
			_accountCountry = accountCountry;
		}

		public void Flush()
		{
			if (_logDService is ILogisServiceCore logisServiceCore)
			{
				logisServiceCore.Flush();
			}
		}

		public void FlushWithSleep()
		{
			// Performs the same plain flush as Flush.
			if (_logDService is ILogisServiceCore logisServiceCore)
			{
				logisServiceCore.Flush();
			}
		}

		public void WriteLog(EntityButtonType entityButtonType, EntityActionType entityActionType = default, EntityPositionType entityPositionType = default, string customPositionValue = null, DataMessage customData = null)
		{
			_logDService.WriteLogAsync(_accountCountry, _userId, entityButtonType, entityActionType, entityPositionType, customPositionValue, customData);
		}

		public void WriteLog(string depthType, string buttonType, DataMessage customData = null)
		{
			_logDService.WriteLogAsync(_accountCountry, _userId, depthType, buttonType, customData);
		}

		public void WriteLog(LogId logId, string actorGameCode = null, string actorGameAccountId = null, long? entityRoomId = null, string entityRoomName = null, string entityRoomType = null, string entityRoomEnter = null, string entityRoomInformation = null, long? dataNumber1 = null, long? dataNumber2 = null, long? dataNumber3 = null, long? dataNumber4 = null, long? dataNumber5 = null, string dataString1 = null, string dataString2 = null, string dataString3 = null, string dataString4 = null, string dataString5 = null, string dataString6 = null, string dataString7 = null, string targetGameCode = null, string targetGameServer = null, string targetAccountId = null, string targetGameCharacterId = null, long? targetChattingUserId = null, string targetString1 = null, string targetString2 = null)
		{
			// The stored country and user id are inserted between the actor account id and the
			// room fields, and the remaining arguments pass through in order.
			_logDService.WriteLogAsync(logId, actorGameCode, actorGameAccountId, _accountCountry, _userId, entityRoomId, entityRoomName, entityRoomType, entityRoomEnter, entityRoomInformation, dataNumber1, dataNumber2, dataNumber3, dataNumber4, dataNumber5, dataString1, dataString2, dataString3, dataString4, dataString5, dataString6, dataString7, targetGameCode, targetGameServer, targetAccountId, targetGameCharacterId, targetChattingUserId, targetString1, targetString2);
		}
	}
}
