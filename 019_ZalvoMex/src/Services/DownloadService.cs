using System.Net.Http;
using Formula.Core;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Downloads files to disk, to a directory or into memory through one shared HTTP client.
    /// </summary>
    public class DownloadService : IDownloadService
    {
        /// <summary>
        /// Timeout value for downloads; the unit is not stated here.
        /// </summary>
        private const int DefaultTimeout = 30;
        /// <summary>
        /// Static, so every instance of this service shares one client and its connection pool.
        /// </summary>
        private static readonly HttpClient _httpClient;
        private readonly ILogHandler _logHandler;
    }
}
