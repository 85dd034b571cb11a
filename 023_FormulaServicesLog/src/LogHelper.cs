/*
 * Process-wide logging entry point: SetLogHandler stores one static handler, and WriteException
 * and WriteLog forward to it with LogType.Logger and null for the remaining arguments.
 */
using Formula.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using System;

namespace Formula.Services.Log
{
    public class LogHelper
    {
        public static ILogHandler LogHandler { get; private set; }

        public static void SetLogHandler(ILogHandler logHandler)
        {
            LogHandler = logHandler;
        }

        public static void WriteException(Exception e,  string message)
        {
            // Until SetLogHandler is called, or after it is given null, the null-conditional call
            // makes both write methods do nothing.
            LogHandler?.WriteException(e, message, null, LogType.Logger, null);
        }

        public static void WriteLog(string message)
        {
            LogHandler?.WriteLog(message, LogType.Logger, null, (string)null);
        }
    }
}
