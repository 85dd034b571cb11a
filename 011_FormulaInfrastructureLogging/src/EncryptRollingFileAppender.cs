/*
 * Writes log4net events to a rolling file from one background thread, optionally replacing each
 * message and exception text with RSA-encrypted Base64. Append fixes the caller's values on each
 * event and puts it on a bounded queue of 10000 items, and ActivateOptions must run first so that
 * a worker exists to drain it. The worker rebuilds every event under the appender's own logger
 * name before writing it through the base appender. Flush queues a marker item and waits for the
 * worker to reach it, and OnClose stops intake, waits briefly and disposes the queue. Events
 * rejected by a full queue are counted and reported later as a warning.
 */
using Formula.Core;
using log4net.Appender;
using log4net.Core;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Formula.Infrastructure.Logging
{
    public class EncryptRollingFileAppender : RollingFileAppender
    {
        public const string EncryptFileExtension = ".logx";
        public const string NormalFileExtension = ".log";
        /// <summary>
        /// Upper bound of the queue; once reached, new events are dropped rather than blocking the
        /// logging caller.
        /// </summary>
        private const int MaxPendingCount = 10000;
        private const int CloseDrainTimeoutMilliseconds = 2000;

        /// <summary>
        /// Used as LoggerName on every written event, so the file shows this type's full name
        /// rather than the original logger.
        /// </summary>
        private readonly string _appenderName = typeof(EncryptRollingFileAppender).FullName;
        private readonly BlockingCollection<LogWorkItem> _pendingEvents =
                                     new BlockingCollection<LogWorkItem>(MaxPendingCount);
        private Thread _appendWorker;
        /// <summary>
        /// Count of events rejected by a full queue since the last successful warning; it is
        /// changed only through Interlocked because many logging threads touch it.
        /// </summary>
        private int _droppedEventCount;

        public bool Encrypt { get; private set; }
        public ServiceNetwork Network { get; private set; }

        public void AddServiceNetwork(string value)
        {
            // A value that does not parse, including null, falls back to Public; parsing is
            // case-sensitive.
            Network = Enum.TryParse(value, out ServiceNetwork v)
                        ? v
                        : ServiceNetwork.Public;
        }

        public void AddLogFileExtension(string value)
        {
            // Encryption is on only for an exact, case-sensitive match of ".logx"; any other value
            // turns it off.
            Encrypt = value == EncryptFileExtension;
        }

        public override void ActivateOptions()
        {
            base.ActivateOptions();
            // A repeated activation reuses the running worker, so only one consumer ever drains
            // the queue.
            if (_appendWorker == null)
            {
                _appendWorker = new Thread(ProcessPendingEvents)
                {
                    IsBackground = true,
                    Name = "EncryptRollingFileAppender"
                };
                _appendWorker.Start();
            }
        }

        public override bool Flush(int millisecondsTimeout)
        {
            // The queue is drained first, so the base flush also covers events that were still
            // waiting; if draining times out, the base flush is skipped and the result is false.
            return WaitForQueueDrain(millisecondsTimeout) && base.Flush(millisecondsTimeout);
        }

        private LoggingEvent CreateLoggingEvent(LoggingEvent loggingEvent)
        {
            // The copy keeps level, thread, domain, properties and timestamp, swaps in the
            // appender name as logger, and passes message and exception text through GetMessage; a
            // missing exception becomes an empty string.
            LoggingEventData eventData = new LoggingEventData
            {
                LoggerName = _appenderName,
                Level = loggingEvent.Level,
                Message = GetMessage(loggingEvent.RenderedMessage),
                ThreadName = loggingEvent.ThreadName,
                Domain = loggingEvent.Domain,
                Properties = loggingEvent.Properties,
                TimeStampUtc = loggingEvent.TimeStampUtc,
                ExceptionString = GetMessage(loggingEvent.ExceptionObject?.ToString())
            };

            return new LoggingEvent(eventData);
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            if (loggingEvent == null)
            {
                throw new ArgumentNullException(nameof(loggingEvent));
            }

            // With encryption on, Debug and every lower level are discarded before queuing.
            if (Encrypt && loggingEvent.Level <= Level.Debug)
            {
                return;
            }

            // Fixing these fields stores the values on the event now, so the worker thread does
            // not read them later from its own context, such as its own thread name.
            loggingEvent.Fix |= FixFlags.Message | FixFlags.ThreadName | FixFlags.Exception | FixFlags.Properties;
            TryEnqueue(new LogWorkItem(loggingEvent, null));
        }

        protected override void Append(LoggingEvent[] loggingEvents)
        {
            if (loggingEvents == null)
            {
                return;
            }

            // Each event goes through the single-event path, so filtering and queuing apply one by
            // one, and a null element throws there.
            foreach (LoggingEvent loggingEvent in loggingEvents)
            {
                Append(loggingEvent);
            }
        }

        protected override void OnClose()
        {
            try
            {
                // Once adding is completed, the worker's consuming loop ends after it has handled
                // the items already queued.
                _pendingEvents.CompleteAdding();
                // The wait is capped at 2000 ms, so items still queued after that may never be
                // written.
                _appendWorker?.Join(CloseDrainTimeoutMilliseconds);
                _pendingEvents.Dispose();
            }
            catch (Exception)
            {
            }
            // The exception handler above is empty, so a failure during shutdown cannot stop the
            // base appender from closing its file.
            base.OnClose();
        }

        private string GetMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            if (!Encrypt)
            {
                return message;
            }

            // Long texts grow considerably, because every 86-byte block of UTF-16 text becomes 172
            // Base64 characters.
            return RSAEncrytor.Instance.EncryptMessage(message);
        }

        private bool TryEnqueue(LogWorkItem item)
        {
            try
            {
                // TryAdd without a timeout returns false at once when the queue is full, so
                // logging callers never wait.
                if (_pendingEvents.TryAdd(item))
                {
                    NotifyDroppedEventsIfNeeded();
                    return true;
                }
            }
            catch (InvalidOperationException)
            {
                // Adding after CompleteAdding throws; such events are lost without being counted.
                return false;
            }

            Interlocked.Increment(ref _droppedEventCount);
            return false;
        }

        private void NotifyDroppedEventsIfNeeded()
        {
            // The counter is read and reset in one atomic step, so two threads cannot report the
            // same drops.
            int droppedCount = Interlocked.Exchange(ref _droppedEventCount, 0);
            if (droppedCount <= 0)
            {
                return;
            }

            LoggingEventData eventData = new LoggingEventData
            {
                LoggerName = _appenderName,
                Level = Level.Warn,
                Message = $"Missed {droppedCount} log events due to full queue.",
                ThreadName = nameof(EncryptRollingFileAppender),
                TimeStampUtc = DateTime.UtcNow
            };

            try
            {
                if (!_pendingEvents.TryAdd(new LogWorkItem(new LoggingEvent(eventData), null)))
                {
                    // If the warning itself cannot be queued, the count is restored so that a
                    // later successful enqueue reports it again.
                    Interlocked.Add(ref _droppedEventCount, droppedCount);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private bool WaitForQueueDrain(int millisecondsTimeout)
        {
            using (ManualResetEventSlim completed = new ManualResetEventSlim(initialState: false))
            {
                try
                {
                    // After closing, nothing more can be queued or drained, so the flush counts as
                    // done.
                    if (_pendingEvents.IsAddingCompleted)
                    {
                        return true;
                    }

                    Stopwatch stopwatch = Stopwatch.StartNew();

                    // The marker has no event, only a signal; the queue is FIFO, so the worker
                    // sets the signal only after every earlier item has been handled.
                    if (!_pendingEvents.TryAdd(new LogWorkItem(null, completed), millisecondsTimeout))
                    {
                        return false;
                    }

                    if (millisecondsTimeout == Timeout.Infinite)
                    {
                        completed.Wait();
                        return true;
                    }

                    // Queuing time is charged to the same budget: with a 2000 ms timeout and 500
                    // ms spent adding, the wait is at most 1500 ms, and no time left means false.
                    int remaining = millisecondsTimeout - (int)stopwatch.ElapsedMilliseconds;
                    return remaining > 0 && completed.Wait(remaining);
                }
                catch (InvalidOperationException)
                {
                    return true;
                }
            }
        }

        private void ProcessPendingEvents()
        {
            try
            {
                // GetConsumingEnumerable blocks while the queue is empty and ends only after
                // CompleteAdding once the remaining items are taken.
                foreach (LogWorkItem item in _pendingEvents.GetConsumingEnumerable())
                {
                    try
                    {
                        if (item.LoggingEvent != null)
                        {
                            // Calling base.Append writes straight to the rolling file, so the
                            // queuing override is not entered again.
                            base.Append(CreateLoggingEvent(item.LoggingEvent));
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failed write is reported, and the loop moves on to the next item.
                        ErrorHandler?.Error("[EncryptRollingFileAppender] log write failed.", exception);
                    }
                    finally
                    {
                        try
                        {
                            // The flushing caller may already have given up and disposed its
                            // signal, which is why ObjectDisposedException is ignored here.
                            item.Completed?.Set();
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
