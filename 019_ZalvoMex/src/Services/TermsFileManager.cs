using Formula.Data.Game;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Downloads the terms files for the user's country.
    /// </summary>
    public class TermsFileManager : ITermsFileManager
    {
        /// <summary>
        /// Placeholder in the terms URL, replaced with the country code.
        /// </summary>
        private const string CountryCode = "{CountryCode}";
        private readonly ILogHandler _logHandler;
        private readonly INcContentService _ncContentService;
        /// <summary>
        /// Fetches the terms file.
        /// </summary>
        private readonly IDownloadService _downloadService;
    }
}
