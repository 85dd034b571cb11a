/*
 * Downloads files over HTTP through one HttpClient shared by the whole process, and either writes
 * them to disk or returns them as in-memory streams. DownloadFileAsync and
 * DownloadFileToDirectoryAsync first fetch the whole body through DownloadFileToMemoryAsync and
 * only then create the target file. On any failure they log the error and return false or null.
 * The service also builds local paths for content images and deletes files without throwing.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Formula.Core;
using Formula.Core.Helpers;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    public class DownloadService : IDownloadService
    {
        /// <summary>
        /// Timeout for downloads, in seconds.
        /// </summary>
        private const int DefaultTimeout = 30;
        /// <summary>
        /// Downloaded content images sit under the local application data folder of the program.
        /// </summary>
        private const string ContentsFolder = "Contents";
        /// <summary>
        /// Static, so the 30-second timeout set in the static constructor applies to every download
        /// in the process.
        /// </summary>
        private static readonly HttpClient _httpClient;
        private readonly ILogHandler _logHandler;

        static DownloadService()
        {
            _httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(DefaultTimeout) };
        }

        public DownloadService(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        public async Task<bool> DownloadFileAsync(string downloadUri, string installPath)
        {
            try
            {
                using (var stream = await DownloadFileToMemoryAsync(downloadUri).ConfigureAwait(false))
                {
                    // The body is already fully in memory here, so a failed download never touches
                    // an existing file. File.Create then overwrites any file of the same name.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(installPath)));
                    using (var file = File.Create(installPath))
                    {
                        await stream.CopyToAsync(file).ConfigureAwait(false);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, $"[DownloadService] {downloadUri}");
                return false;
            }
        }

        /// <summary>
        /// The file keeps the name the address ends with; null when the download fails.
        /// </summary>
        public async Task<string> DownloadFileToDirectoryAsync(string downloadUri, string installDirectoryPath)
        {
            var installPath = Path.Combine(installDirectoryPath, Path.GetFileName(new Uri(downloadUri).LocalPath));
            return await DownloadFileAsync(downloadUri, installPath).ConfigureAwait(false) ? installPath : null;
        }

        public Task<MemoryStream> DownloadFileToMemoryAsync(string downloadUri)
        {
            return DownloadFileToMemoryAsync(new Uri(downloadUri));
        }

        public async Task<MemoryStream> DownloadFileToMemoryAsync(Uri downloadUri)
        {
            using (var response = await _httpClient.GetAsync(downloadUri).ConfigureAwait(false))
            {
                // A non-success status throws HttpRequestException. This overload does not catch
                // it, so the exception reaches the caller.
                response.EnsureSuccessStatusCode();
                var memoryStream = new MemoryStream();
                await response.Content.CopyToAsync(memoryStream).ConfigureAwait(false);
                // Rewound so the caller reads from the start; the caller owns the returned stream
                // and must dispose it.
                memoryStream.Position = 0;
                return memoryStream;
            }
        }

        public string GetImageFullPath(ContentCategory contentCategory, string imageName)
        {
            // The entry assembly can be null, for example when the code is called from unmanaged
            // code, so the app domain's friendly name is used instead.
            var programName = Assembly.GetEntryAssembly()?.GetName().Name ?? AppDomain.CurrentDomain.FriendlyName;
            return DirectoryHelper.GetLocalAppDataPath(programName, ContentsFolder, contentCategory.ToString(), imageName);
        }

        public bool TryDeleteFile(string path)
        {
            try
            {
                // A missing file returns false without a log entry; only a thrown exception is
                // logged, and it also yields false.
                if (!File.Exists(path))
                    return false;

                File.Delete(path);
                return true;
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, $"[DownloadService] {path}");
                return false;
            }
        }
    }
}
