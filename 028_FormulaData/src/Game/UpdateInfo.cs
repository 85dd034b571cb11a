using Formula.Data.Models;
using System;

namespace Formula.Data.Game
{
    /// <summary>
    /// Update server settings for a build.
    /// </summary>
    public class UpdateInfo
    {
        public string UpdateServerGameId { get; set; }
        public string UpdateServerAddress { get; set; }
        public CompanyId UpdateServerCompanyId { get; set; }
        public bool UseGameExecutionInfo { get; set; }
        /// <summary>
        /// On by default; it must be turned off on purpose.
        /// </summary>
        public bool RelayDownload { get; set; } = true;
        public string InstallPath { get; set; }
        /// <summary>
        /// A delegate that gives the language pak when called; empty (no language pak, as for the
        /// launcher itself) until a game assigns its own.
        /// </summary>
        public Func<string> GetLanguagePak { get; set; } = () => string.Empty;
        public string DownloadPath { get; set; }
    }
}
