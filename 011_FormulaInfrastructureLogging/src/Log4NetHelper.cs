/*
 * Provides static helpers that act on the first log4net repository: one deletes old rolled log
 * files next to its first rolling file appender, and the other flushes every appender that
 * supports flushing.
 */
using log4net;
using log4net.Appender;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Infrastructure.Logging
{
    public static class Log4NetHelper
    {
        private const int DefaultFlushTimeoutMilliseconds = 2000;

        public static Task CleanupLogFileAsync(DateTime datetime)
        {
            // TaskScheduler.Current means the cleanup runs on the caller's scheduler when the
            // caller is itself inside a task, and on the thread pool otherwise.
            return Task.Factory.StartNew(
                () => CleanUp(datetime),
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler.Current);
        }

        private static void CleanUp(DateTime date)
        {
            log4net.Repository.ILoggerRepository repository = LogManager.GetAllRepositories().FirstOrDefault();
            if (repository == null)
            {
                throw new NotSupportedException("Log4Net has not been configured yet.");
            }

            // Only the first RollingFileAppender is used; subclasses such as the encrypting
            // appender also match.
            var appender = Array.Find(repository.GetAppenders(),
                                        x => x is RollingFileAppender);
            if (appender == null)
            {
                return;
            }

            RollingFileAppender fileAppender = (RollingFileAppender)appender;
            // The configured path is split into directory, base name and extension; for example, a
            // File of logs/app.log gives the pattern app*.log in logs.
            string logDirectory = Path.GetDirectoryName(fileAppender.File);
            string fileName = Path.GetFileNameWithoutExtension(fileAppender.File);
            string extension = Path.GetExtension(fileAppender.File);

            CleanUp(logDirectory, fileName, extension, date);
        }

        private static void CleanUp(string logDirectory, string fileName, string extension, DateTime date)
        {
            if (string.IsNullOrEmpty(extension))
            {
                // A missing extension throws here, before the directory and name checks.
                throw new ArgumentNullException(nameof(extension));
            }
            if (string.IsNullOrEmpty(logDirectory))
            {
                throw new ArgumentException("logDirectory is missing");
            }
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("logPrefix is missing");
            }

            DirectoryInfo logDirInfo = new DirectoryInfo(logDirectory);
            if (!logDirInfo.Exists)
            {
                return;
            }

            // Files whose last write time (local time) is earlier than the given date are deleted;
            // a failing delete ends the loop and faults the task.
            foreach (FileInfo fileInfo in logDirInfo.GetFiles(fileName + "*" + extension)
                        .Where(x => x.LastWriteTime < date))
            {
                fileInfo.Delete();
            }
        }

        public static void FlushBuffers()
        {
            var appenders = LogManager.GetAllRepositories().FirstOrDefault()?.GetAppenders()
                            ?? Array.Empty<log4net.Appender.IAppender>();

            foreach (var appender in appenders)
            {
                // Buffering appenders are flushed first through their own method; other flushable
                // appenders get a 2000 ms timeout, and their result is ignored.
                if (appender is BufferingAppenderSkeleton bufferingAppender)
                {
                    bufferingAppender.Flush();
                }
                else if (appender is log4net.Appender.IFlushable flushable)
                {
                    flushable.Flush(DefaultFlushTimeoutMilliseconds);
                }
            }
        }
    }
}
