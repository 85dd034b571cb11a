using System;
using System.Linq;
using Formula.Services.Log.Handlers;
using log4net.Appender;
using log4net.Config;
using ZalvoMex.Composition;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The program's log handler as its start makes it first (AppStart, before any config), for the
    /// classes a test builds itself; what it logs goes to the program's log4net log.
    /// </summary>
    internal static class ProgramLog
    {
        public static LogHandler Handler { get; } = new AppStart("1.0.0").LogHandler;

        /// <summary>
        /// The program's log4net log from now on, kept in memory.
        /// </summary>
        public static MemoryAppender Listen()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            return log;
        }

        /// <summary>
        /// The exceptions the log was given with a message that holds the key.
        /// </summary>
        public static Exception[] Exceptions(this MemoryAppender log, string key) =>
            log.GetEvents().Where(e => e.ExceptionObject != null && e.RenderedMessage.Contains(key)).Select(e => e.ExceptionObject).ToArray();
    }
}
