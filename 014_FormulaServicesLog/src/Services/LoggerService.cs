/*
 * Forwards text and exceptions to a Splat ILogger, with a fixed level for each method. User info,
 * flushing and disposal do nothing here.
 */
using System;
using Formula.Services.Log.Enums;
using Splat;

namespace Formula.Services.Log.Services
{
	public class LoggerService : ILogService
	{
		private readonly ILogger _logger;

		public LoggerService(ILogger logger)
		{
			_logger = logger ?? throw new ArgumentNullException("logger");
		}

		public LogType LogType => LogType.Logger;

		public void Dispose()
		{
		}

		public void SetUserInfo(string userId, string accountCountry)
		{
		}

		public void Flush()
		{
		}

		public void FlushWithSleep()
		{
		}

		/// <summary>
		/// Write is Info unless the caller names a level, WriteException is Error, WriteCrash is
		/// Fatal.
		/// </summary>
		public void Write(string message, LogLevel logLevel = LogLevel.Info)
		{
			_logger?.Write(message, logLevel);
		}

		public void WriteException(Exception e, string message)
		{
			// The exception object goes to the logger together with the message, so its details
			// are kept next to the text.
			_logger?.Write(e, message, LogLevel.Error);
		}

		public void WriteCrash(Exception e, string message)
		{
			_logger?.Write(e, message, LogLevel.Fatal);
		}
	}
}
