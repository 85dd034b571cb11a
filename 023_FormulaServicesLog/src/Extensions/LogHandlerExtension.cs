/*
 * Gathers the launcher's log files and hands them to ILogHandler.Upload. GetPurpleLogFilePathList
 * scans the application base directory for Purple*.log* files, by default only those whose day of
 * year matches today's. It then adds debug.log and, optionally, two cache folder paths. One public
 * form runs Upload on a thread-pool task and reports through caller callbacks, using the caller's
 * timeout. The awaitable forms wrap Upload's callbacks in a TaskCompletionSource so the result
 * dictionary can be awaited, and they always pass DefaultTimeout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Services.Log.Handlers;

namespace Formula.Services.Log.Extensions
{
    public static class LogHandlerExtension
    {
        /// <summary>
        /// Folder name passed to Upload for launcher logs unless a caller supplies another
        /// folderName.
        /// </summary>
        private const string LauncherFolderName = "purple";

        /// <summary>
        /// Seconds. This is the default timeoutSecond and the fixed value the awaitable helpers
        /// pass to Upload.
        /// </summary>
        private const int DefaultTimeout = 10;

        /// <summary>
        /// Results arrive only through onCompleted and onError. File scanning runs inside Task.Run,
        /// so an exception from scanning or from Upload faults the returned task instead of
        /// throwing here.
        /// </summary>
        public static Task UploadLauncherLogAsync(this ILogHandler logHandler,
            string trackingId,
            Action<IDictionary<string,string>> onCompleted,
            Action<IDictionary<string,string>> onError = null,
            int timeoutSecond = DefaultTimeout,
            string localStorageName = null,
            string blobCacheFolderName = null,
            string secretCacheFolderName = null)
        {
            // Checked before scheduling, so a null handler throws to the caller at once.
            if ( logHandler == null )
            {
                throw new ArgumentNullException(nameof(logHandler));
            }

            Task task = Task.Run(()=>logHandler.Upload(GetPurpleLogFilePathList(localStorageName,blobCacheFolderName, secretCacheFolderName),
                trackingId,
                LauncherFolderName,
                onCompleted,
                onError,
                timeoutSecond));

            return task;
        }

        /// <summary>
        /// Awaitable form; setting ignoreFileFiltering to true includes Purple logs from any day.
        /// </summary>
        public static Task<IDictionary<string,string>> UploadLauncherLogAsync(this ILogHandler logHandler,
            string trackingId,
            string folderName = LauncherFolderName,
            string localStorageName = null,
            string blobCacheFolderName = null,
            string secretCacheFolderName = null,
            bool ignoreFileFiltering = false)
        {
            return logHandler.UploadAsync(trackingId,GetPurpleLogFilePathList(localStorageName,blobCacheFolderName, secretCacheFolderName, ignoreFileFiltering),folderName);
        }

        public static Task<IDictionary<string,string>> UploadFileAsync(this ILogHandler logHandler,
            string trackingId,
            IEnumerable<string> files,
            string folderName = LauncherFolderName,
            bool includePurpleLog = false,
            string localStorageName = null,
            string blobCacheFolderName = null,
            string secretCacheFolderName = null,
            bool ignoreFileFiltering = false)
        {
            // An empty sequence is rejected with the same ArgumentNullException as null.
            if ( files is null || !files.Any() )
            {
                throw new ArgumentNullException(nameof(files));
            }

            // Copied into a new list so that Purple logs can be appended without touching the
            // caller's collection.
            var filePathList = new List<string>(files);

            if ( includePurpleLog )
            {
                filePathList.AddRange(GetPurpleLogFilePathList(localStorageName,blobCacheFolderName, secretCacheFolderName, ignoreFileFiltering));
            }

            return logHandler.UploadAsync(trackingId,filePathList,folderName);
        }

        private static Task<IDictionary<string,string>> UploadAsync(this ILogHandler logHandler,
            string trackingId,
            IEnumerable<string> files,
            string folderName = LauncherFolderName)
        {
            if ( logHandler == null )
            {
                throw new ArgumentNullException(nameof(logHandler));
            }

            // Bridges Upload's callback API to a Task. The completion source is given a 10-second
            // span through WithTimeout.
            var tcs = new TaskCompletionSource<IDictionary<string,string>>().WithTimeout(TimeSpan.FromSeconds(DefaultTimeout));

            try
            {
                // A null success result is replaced with a dictionary holding trackingId and a
                // Korean upload-failure message, so awaiters never receive null from this path.
                void OnCompleted(IDictionary<string,string> result)
                {
                    if ( result == null )
                    {
                        result = new Dictionary<string,string>
                        {
                            ["trackingId"] = trackingId,
                            ["Error"] = "파일 업로드 실패"
                        };
                    }

                    // SetResult throws InvalidOperationException if the task is already complete,
                    // so each upload must call back once.
                    tcs.SetResult(result);
                }

                // Errors complete the task normally rather than faulting it, so callers must
                // inspect the dictionary to tell failure from success.
                void OnError(IDictionary<string,string> result)
                {
                    tcs.SetResult(result);
                }

                logHandler.Upload(files,trackingId,folderName,OnCompleted,OnError,DefaultTimeout);
            }
            catch ( Exception )
            {
                // If Upload throws synchronously, the exception is swallowed and the task is
                // returned with no result set.
                return tcs.Task;
            }

            return tcs.Task;
        }

        private static List<string> GetPurpleLogFilePathList(string localStorageName, string blobCacheFolderName= null, string secretCacheFolderName = null, bool ignoreFileFiltering = false)
        {
            var currentDirectoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            // Only DayOfYear is compared, so a file from 10 January of an earlier year also passes
            // on 10 January. With ignoreFileFiltering set, every match passes.
            var purpleLogFileInfo = currentDirectoryInfo.GetFiles("Purple*.log*")
                .Where(file => ignoreFileFiltering || file.LastWriteTime.DayOfYear == DateTime.Today.DayOfYear)
                .ToList();
            // debug.log is added whatever its date, and only if it exists in the base directory.
            var debugLogFileInfo = currentDirectoryInfo.GetFiles("debug.log").FirstOrDefault();
            if ( debugLogFileInfo != null )
            {
                purpleLogFileInfo.Add(debugLogFileInfo);
            }

            var purpleLogFiles = purpleLogFileInfo.Select(file => file.FullName).ToList();

            // Cache folders are considered only when a storage name is given. The entries added
            // are directory paths, so Upload can receive a mix of files and folders.
            if ( !string.IsNullOrEmpty(localStorageName) )
            {
                try
                {
                    // blob cache 폴더 확인
                    if ( !string.IsNullOrEmpty(blobCacheFolderName) )
                    {
                        // The blob cache is resolved with GetLocalAppDataPath and the secret cache
                        // below with GetAppDataPath. Each is added only if its directory exists.
                        var blobCachePath = DirectoryHelper.GetLocalAppDataPath(localStorageName, blobCacheFolderName);

                        if ( Directory.Exists(blobCachePath) )
                        {
                            purpleLogFiles.Add(blobCachePath);
                        }
                    }

                    // secret cache 폴더 확인
                    if ( !string.IsNullOrEmpty(secretCacheFolderName) )
                    {
                        var secretCachePath = DirectoryHelper.GetAppDataPath(localStorageName, secretCacheFolderName);

                        if ( Directory.Exists(secretCachePath) )
                        {
                            purpleLogFiles.Add(secretCachePath);
                        }
                    }
                }
                catch
                {
                    // ignored
                }
            }

            // Any exception while resolving cache paths is ignored, so the list then holds the log
            // files plus whatever folder was added before the failure.
            return purpleLogFiles;
        }
    }
}
