/*
 * Exception that records that no logger instance exists for a log type, wrapping the exception
 * that was being logged.
 */
using System;
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Exceptions
{
    public class LoggerNotFoundException : Exception
    {
        public LoggerNotFoundException(LogType logType, Exception exception) : base($"Logger instance not found: {logType}", exception)
        {
        }
    }
}
