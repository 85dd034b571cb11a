using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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

        public TermsFileManager(ILogHandler logHandler, INcContentService ncContentService, IDownloadService downloadService)
        {
            _logHandler = logHandler;
            _ncContentService = ncContentService;
            _downloadService = downloadService;
        }

        public IEnumerable<TermsInfo> GetNcGlobalTermsInfos(IEnumerable<string> termsIds) => throw new NotSupportedException();

        /// <summary>
        /// Downloads the EULA that names the app group (its address in the country given, else in
        /// that of this system's region) and gives the local file; null when the download fails. No
        /// EULA naming the app group is a KeyNotFoundException.
        /// </summary>
        public async Task<string> GetEulaFilePathAsync(string appGroupCode, string countryCode = null)
        {
            var eulaInfos = await _ncContentService.GetEulaInfoAsync().ConfigureAwait(false);
            var eulaInfo = eulaInfos?.FirstOrDefault(e => e.AppGroupCodes?.Contains(appGroupCode, StringComparer.OrdinalIgnoreCase) == true)
                           ?? throw new KeyNotFoundException(appGroupCode);
            var downloadUri = eulaInfo.DownloadUri.Replace(CountryCode, countryCode ?? RegionInfo.CurrentRegion.TwoLetterISORegionName);
            var path = Path.Combine(Path.GetTempPath(), eulaInfo.FileName ?? Path.GetFileName(new Uri(downloadUri).LocalPath));
            _logHandler.WriteLog($"[{nameof(GetEulaFilePathAsync)}] {appGroupCode} {downloadUri}");
            return await _downloadService.DownloadFileAsync(downloadUri, path).ConfigureAwait(false) ? path : null;
        }
    }
}
