/*
 * Queue entry that pairs an event to write with an optional completion signal; an entry with only
 * a signal marks a flush point.
 */
using log4net.Core;
using System.Threading;

namespace Formula.Infrastructure.Logging
{
    internal class LogWorkItem
    {
        public LogWorkItem(LoggingEvent loggingEvent, ManualResetEventSlim completed)
        {
            LoggingEvent = loggingEvent;
            Completed = completed;
        }

        public LoggingEvent LoggingEvent { get; }
        public ManualResetEventSlim Completed { get; }
    }
}
