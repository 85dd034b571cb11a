using System.Management;
using System.Text.RegularExpressions;

using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

using ZalvoMex.Exceptions;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Manages the launcher's install folders, target ini and beta directories.
    /// </summary>
    public class DalsaNexManager : IDalsaNexManager
    {
        /// <summary>
        /// Ini file listing which launcher folder to run.
        /// </summary>
        private const string DalsaNexIniFile = "DalsaNex.ini";
        /// <summary>
        /// New and old targets, with separate beta pairs, so the launcher can switch between an
        /// installed version and the previous one.
        /// </summary>
        private const string DalsaNexIniNewTarget = "NewTarget";
        private const string DalsaNexIniOldTarget = "OldTarget";
        private const string DalsaNexIniNewBetaTarget = "NewBetaTarget";
        private const string DalsaNexIniOldBetaTarget = "OldBetaTarget";
        /// <summary>
        /// Ini section that holds the target keys.
        /// </summary>
        private const string DalsaNexIniSection = "Target";

        private const string PurpleFile = "Purple.exe";
        /// <summary>
        /// Lists files that were updated.
        /// </summary>
        private const string UpdatedListFile = "UpdatedList.dat";
        /// <summary>
        /// Flag key; the value Beta marks a beta install.
        /// </summary>
        private const string FlagKey = "Flag";
        private const string BetaFlagValue = "Beta";

        /// <summary>
        /// Fixed count used when deleting the install folders.
        /// </summary>
        private const int SafetyDeleteCount = 4;

        /// <summary>
        /// Folders named here are treated as part of the install when deleting.
        /// </summary>
        private readonly string[] SafetyDirectoryName =
        {
            StringHelpers.Digits,
            StringHelpers.ConfFilesFolder,
            StringHelpers.ProgramDataFilesFolder,
            StringHelpers.ResFilesFolder,
            StringHelpers.ServiceFiles,
            StringHelpers.UserFilesFolder,
            StringHelpers.UxFilesFolder,
            StringHelpers.ScreenShotFilesFolder
        };

        private readonly string _installedPath;
        private readonly ILogHandler _logHandler;
        private readonly IMaintenanceHandler _maintenanceHandler;
        private readonly string _dalsaNexIniPath;
        /// <summary>
        /// Recognises beta directory names.
        /// </summary>
        private readonly Regex _purpleBetaDirectoryRegex;
        private readonly string _updatedListPath;

        /// <summary>
        /// Matches paths with a purple-agent or lanledor folder segment, either ending there or
        /// followed by a backslash; those files are kept.
        /// </summary>
        private const string PurpleKeepFilePattern = "(\\\\purple-agent(\\\\|$))|(\\\\lanledor(\\\\|$))";
        private const string BetaVersionRegexPattern = "^0.[0-9]*.[0-9]*.[0-9]*$";
    }
}
