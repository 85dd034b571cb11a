/*
 * Decides whether an exception should still be reported by counting exceptions per type key in a
 * daily window, from 22:00 UTC to 21:59:59 UTC the next day. Once any key exceeds 50 in that
 * window, IsExceedExceptionLimit returns true, a back-off time is recorded and a log upload is
 * requested. Counts and the back-off time are saved through the file storage service and read back
 * asynchronously at start. A one-minute timer clears everything when the window moves on.
 */
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Services.Log.Models.Logis.Payloads;
using Formula.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Formula.Services.Log.Extensions;
using Formula.Updaters.Exceptions;
using Formula.Services.Platform.Exceptions;

namespace Formula.Infrastructure.ApplicationInsights
{
    public class AppInsightsWriteHandler : IAppInsightsWriteHandler, IDisposable
    {
        private const string AppInsightsExceptionCount = "AppInsightsExceptionCount";
        private const string BackOffDateTimeKey = "BackOffDateTimeKey";
        /// <summary>
        /// A key's count must exceed this value, so the 51st exception of one key in a window is
        /// the first one held back.
        /// </summary>
        private const int CriticalValue = 50;
        private const int TimerIntervalMinute = 1;
        private const int StandardHour = 22;
        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// End of the window seen at the last timer tick; a change means a new window has begun.
        /// </summary>
        private DateTime _currentStandardDateTime;
        private bool _disposed = false;
        /// <summary>
        /// Set once stored counts are merged; until then, each checked exception may start a new
        /// load.
        /// </summary>
        private bool _hasStorageData;
        private readonly object _loadLock = new object();
        private Task _loadTask;
        private Timer _timer;

        public AppInsightsWriteHandler(IFileStorageService fileStorageService, ILogHandler logHandler)
        {
            _fileStorageService = fileStorageService ?? throw new ArgumentNullException(nameof(fileStorageService));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _currentStandardDateTime = StandardClearTime;
            TrackException = new ConcurrentDictionary<string, int>();

            _timer = new Timer(TimeSpan.FromMinutes(TimerIntervalMinute).TotalMilliseconds);
            _timer.Elapsed += OnTimerElapsed;
            _timer.Start();

            // Not awaited; counts from checks made before the load finishes are added to the
            // stored counts.
            _loadTask = GetDataFromLocalStorageAsync();
        }

        public DateTime BackOffDateTime { get; private set; }
        /// <summary>
        /// True only when a back-off time is set and falls in the current window, so a back-off
        /// from an earlier window no longer counts.
        /// </summary>
        public bool IsBackOff => BackOffDateTime != DateTime.MinValue && IsWithinTimeRange(BackOffDateTime);
        /// <summary>
        /// Example: at 21:30 UTC this is 21:59:59 the same day; at 23:00 UTC it is 21:59:59 the
        /// next day.
        /// </summary>
        public DateTime StandardClearTime => GetStandardRageDateTime().endTime;
        public ConcurrentDictionary<string, int> TrackException { get; }

        /// <summary>
        /// Counts the exception, then reports whether any key, not only this one, has passed the
        /// limit. Every later call returns true until the window changes or the counts are cleared.
        /// The updated counts are written to storage without awaiting.
        /// </summary>
        public bool IsExceedExceptionLimit(Exception exception)
        {
            if (exception == null)
            {
                return false;
            }

            lock (_loadLock)
            {
                // Starts a load only when none has succeeded and no load is still running, so a
                // running load is not started twice.
                if (!_hasStorageData && (_loadTask == null || _loadTask.IsCompleted))
                {
                    _loadTask = GetDataFromLocalStorageAsync();
                }
            }

            var typeKey = GetTypeName(exception);
            TrackException.AddOrUpdate(typeKey, 1, (k, v) => v + 1);
            // The stored counts' load (or the new window's timer) may clear the map meanwhile.
            var currentMax = TrackException.Values.DefaultIfEmpty().Max();
            var result = currentMax > CriticalValue;
            if (result && !IsBackOff)
            {
                SetBackOffTime();
            }

            AddOrUpdateAsync(AppInsightsExceptionCount, TrackException);

            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stops and detaches the timer only when called from Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _timer.Stop();
                _timer.Elapsed -= OnTimerElapsed;
                _timer.Dispose();
                _timer = null;
            }

            _disposed = true;
        }

        /// <summary>
        /// Reads the stored back-off time and counts when storage exists and nothing has been
        /// loaded yet, adding the stored counts to any already gathered. If the stored back-off
        /// time falls outside the current window, including when none was stored, everything is
        /// cleared. So stored counts survive only alongside a current back-off. Failures are
        /// logged, and the load is tried again later.
        /// </summary>
        private async Task GetDataFromLocalStorageAsync()
        {
            try
            {
                if (_fileStorageService?.IsCreated == true
                    && !_hasStorageData)
                {
                    var backOffDateTime = await _fileStorageService.GetObjectOrDefaultValueAsync(BackOffDateTimeKey, () => DateTime.MinValue)
                                                                   .ConfigureAwait(false);
                    BackOffDateTime = backOffDateTime;

                    var excdictionary = await _fileStorageService.GetObjectOrDefaultValueAsync(AppInsightsExceptionCount, () => new ConcurrentDictionary<string, int>())
                                                                 .ConfigureAwait(false);
                    foreach (var pair in excdictionary)
                    {
                        TrackException.AddOrUpdate(pair.Key, pair.Value, (key, value) => value + pair.Value);
                    }

                    // Set only after a successful load, so a failed or skipped load is retried on
                    // the next exception; set before the stale entries are deleted, so an exception
                    // counted once they are gone does not load (and add) the counts again.
                    _hasStorageData = true;

                    if (!IsWithinTimeRange(BackOffDateTime))
                    {
                        Clear();
                    }
                }
            }
            catch (Exception e)
            {
                WriteException(e, $"[{nameof(GetDataFromLocalStorageAsync)}]");
            }
        }

        /// <summary>
        /// Only an exception thrown while starting the call is logged here.
        /// </summary>
        private Task AddOrUpdateAsync(string key, IDictionary<string, int> value)
        {
            try
            {
                return _fileStorageService.AddOrUpdateObjectAsync(key, value);
            }
            catch (Exception e)
            {
                WriteException(e, $"[{nameof(AddOrUpdateAsync)}]");
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Resets the in-memory counts and back-off time, starts deleting both stored keys without
        /// awaiting, and logs any error.
        /// </summary>
        private void Clear()
        {
            try
            {
                TrackException?.Clear();
                BackOffDateTime = DateTime.MinValue;
                _fileStorageService.DeleteObjectAsync(BackOffDateTimeKey);
                _fileStorageService.DeleteObjectAsync(AppInsightsExceptionCount);
            }
            catch (Exception e)
            {
                WriteException(e, $"[{nameof(Clear)}]");
            }
        }

        /// <summary>
        /// Requests an upload of the launcher log with a 10-second timeout, and logs the current
        /// counts as "SetBackOff" both to file and as an error payload. The success callback also
        /// adds the upload result to both records.
        /// </summary>
        private void WriteBackOffLog()
        {
            var stringProps = new StringProps().AddWithJsonString("BackOffResult", TrackException);
            var errorStringAppsyncParams = new ErrorParams
            {
                BackOffResult = JsonConvert.SerializeObject(TrackException)
            };

            var uploadCorrelationId = Guid.NewGuid().ToString("D");
            _logHandler.UploadLauncherLogAsync(uploadCorrelationId,
                               result =>
                               {
                                   stringProps.Add(result);
                                   _logHandler.WriteLog("SetBackOff",
                                                        stringProps,
                                                        LogType.File,
                                                        mapType: null,
                                                        tracker: null,
                                                        payload: null);

                                   errorStringAppsyncParams.SetAwsUploadResult(result);
                                   _logHandler.WriteLog(ErrorPayload.SetBackOff(errorStringAppsyncParams));
                               },
                               _ =>
                               {
                                   _logHandler.WriteLog("SetBackOff",
                                                        stringProps,
                                                        LogType.File,
                                                        mapType: null,
                                                        tracker: null,
                                                        payload: null);
                                   _logHandler.WriteLog(ErrorPayload.SetBackOff(errorStringAppsyncParams));
                               },
                               timeoutSecond: 10,
                               _fileStorageService.AppName,
                               _fileStorageService.BlobCacheFolderName,
                               _fileStorageService.SecureCacheFolderName);
        }

        private void WriteException(Exception e, string message)
        {
            _logHandler.WriteException(e, $"[AppInsightsWriteHandler]{message}");
        }

        private bool IsWithinTimeRange(DateTime inputTime)
        {
            var (startTime, endTime) = GetStandardRageDateTime();
            return inputTime >= startTime && inputTime <= endTime;
        }

        /// <summary>
        /// The window starts at 22:00 UTC today when the hour is 22 or later, and at 22:00 UTC
        /// yesterday otherwise; it ends one second before the next start. Example: at 03:00 UTC it
        /// runs from 22:00 yesterday to 21:59:59 today.
        /// </summary>
        private (DateTime startTime, DateTime endTime) GetStandardRageDateTime()
        {
            var now = GetUtcNow();
            var startDate = now.Hour >= StandardHour
                ? now.Date
                : now.Date.AddDays(-1);
            var startTime = startDate.AddHours(StandardHour);
            var endTime = startTime.AddDays(1).AddHours(-1).AddMinutes(59).AddSeconds(59);

            return (startTime, endTime);
        }

        /// <summary>
        /// Builds the count key from the lower-cased full type name, adding the absolute error code
        /// for update and API gate errors that carry one. Example: an UpdateException with code -7
        /// gives the type name followed by "_7".
        /// </summary>
        private string GetTypeName(Exception exception)
        {
            var lowerCase = exception.GetType().ToString().ToLower();
            var code = int.MinValue;
            if (exception is UpdateException updateException
                && updateException.Error != null)
            {
                code = Math.Abs(updateException.Error.Code);
            }
            else if (exception is ApiGateException apiGateException
                && apiGateException.Result != null)
            {
                code = Math.Abs(apiGateException.Result.Error);
            }

            return code == int.MinValue ? lowerCase : $"{lowerCase}_{code}";
        }

        private DateTime GetUtcNow()
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Runs every minute; when the window end differs from the stored one, it records the new
        /// end and clears the counts and back-off.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (_currentStandardDateTime != StandardClearTime)
            {
                _currentStandardDateTime = StandardClearTime;
                Clear();
            }
        }

        /// <summary>
        /// Records the current UTC time as the back-off start, stores it without awaiting and
        /// requests the log upload; does nothing while a back-off in this window is active.
        /// </summary>
        private void SetBackOffTime()
        {
            if (IsBackOff)
            {
                return;
            }

            BackOffDateTime = GetUtcNow();
            _fileStorageService.AddOrUpdateObjectAsync(BackOffDateTimeKey, BackOffDateTime);
            WriteBackOffLog();
        }
    }
}
