/*
 * Maintains DalsaNex.ini in the install folder so its target keys point at the newest Purple.exe
 * version folder listed in UpdatedList.dat. SetDalsaNex reads the list and picks the
 * highest-version folder. It then rewrites the new-target key, moving the previous value to the
 * old-target key; the ini's Flag chooses the beta or the normal key pair. Each ini read or write
 * reloads the whole file, looks for keys only inside the [Target] section, and writes the whole
 * file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

using ZalvoMex.Exceptions;
using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    public class DalsaNexManager : IDalsaNexManager
    {
        private const string DalsaNexIniFile = "DalsaNex.ini";
        private const string DalsaNexIniNewTarget = "NewTarget";
        private const string DalsaNexIniOldTarget = "OldTarget";
        private const string DalsaNexIniNewBetaTarget = "NewBetaTarget";
        private const string DalsaNexIniOldBetaTarget = "OldBetaTarget";
        private const string DalsaNexIniSection = "Target";

        private const string PurpleFile = "Purple.exe";
        private const string UpdatedListFile = "UpdatedList.dat";
        private const string FlagKey = "Flag";
        private const string BetaFlagValue = "Beta";

        private const int SafetyDeleteCount = 4;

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
        private readonly Regex _purpleBetaDirectoryRegex;
        private readonly string _updatedListPath;

        /// <summary>
        /// Matches paths with a purple-agent or lanledor folder segment, either ending there or
        /// followed by a backslash; those files are kept.
        /// </summary>
        private const string PurpleKeepFilePattern = "(\\\\purple-agent(\\\\|$))|(\\\\lanledor(\\\\|$))";
        private const string BetaVersionRegexPattern = "^0.[0-9]*.[0-9]*.[0-9]*$";

        public DalsaNexManager(string installedPath, ILogHandler logHandler, IMaintenanceHandler maintenanceHandler)
        {
            _installedPath = installedPath;
            _logHandler = logHandler;
            _maintenanceHandler = maintenanceHandler;
            // Both paths are fixed at construction. installedPath is also the base for each
            // relative line of the updated list.
            _dalsaNexIniPath = Path.Combine(installedPath, DalsaNexIniFile);
            _updatedListPath = Path.Combine(installedPath, UpdatedListFile);
            _purpleBetaDirectoryRegex = new Regex(BetaVersionRegexPattern);
        }

        /// <summary>
        /// Of the Purple.exe paths in the updated list, the one whose folder is the highest version;
        /// null when the list is missing or names none.
        /// </summary>
        public string GetLatestPurplePathFromUpdatedList()
        {
            // Without the list file nothing is returned, and SetDalsaNex then leaves the ini
            // untouched.
            if (!File.Exists(_updatedListPath))
                return null;
            return File.ReadAllLines(_updatedListPath)
                .Where(line => !string.IsNullOrWhiteSpace(line))
                .Select(line => Path.Combine(_installedPath, line.Trim()))
                .Where(path => string.Equals(Path.GetFileName(path), PurpleFile, StringComparison.OrdinalIgnoreCase))
                .Select(path => new { path, version = Version.TryParse(Path.GetFileName(Path.GetDirectoryName(path)), out var v) ? v : null })
                .Where(x => x.version != null)
                .OrderByDescending(x => x.version)
                .Select(x => x.path)
                .FirstOrDefault();
        }

        /// <summary>
        /// Points the ini's new target (the beta pair when the flag is Beta) at the folder of the latest
        /// updated Purple.exe, keeping the previous new target as the old one.
        /// </summary>
        public void SetDalsaNex(string updatedGameId)
        {
            var latestPath = GetLatestPurplePathFromUpdatedList();
            if (latestPath == null)
                return;
            // Flag must equal Beta exactly after trimming, with case counting; a missing or empty
            // Flag selects the normal key pair.
            var isBeta = ReadIniValue(FlagKey) == BetaFlagValue;
            var newKey = isBeta ? DalsaNexIniNewBetaTarget : DalsaNexIniNewTarget;
            var oldKey = isBeta ? DalsaNexIniOldBetaTarget : DalsaNexIniOldTarget;
            // The target is the folder holding Purple.exe, e.g. the install folder joined with
            // 1.10.0.0.
            var target = Path.GetDirectoryName(latestPath);
            var current = ReadIniValue(newKey);
            // The comparison ignores case; when the target is already current, neither key changes
            // and the file is not rewritten.
            if (string.Equals(current, target, StringComparison.OrdinalIgnoreCase))
                return;
            // An empty or missing current value is not copied, so the old key keeps whatever it
            // held.
            if (!string.IsNullOrEmpty(current))
                WriteIniValue(oldKey, current);
            // Two separate writes: each reloads and rewrites the file, with the old key written
            // before the new one.
            WriteIniValue(newKey, target);
        }

        public void SetDalsaNexIfNotExists() => throw new NotSupportedException("SetDalsaNexIfNotExists is not supported.");

        public bool IsLatestVersion() => throw new NotSupportedException("IsLatestVersion is not supported.");

        public bool IsUpdatedListFileExists() => throw new NotSupportedException("IsUpdatedListFileExists is not supported.");

        public void DeleteUpdatedListFile() => throw new NotSupportedException("DeleteUpdatedListFile is not supported.");

        public void DeleteOldVersionAll() => throw new NotSupportedException("DeleteOldVersionAll is not supported.");

        public Task<bool> GetNeedUpdateAsync() => throw new NotSupportedException("GetNeedUpdateAsync is not supported.");

        /// <summary>
        /// Writes Flag=Beta under [Target] when beta builds are needed, an empty Flag otherwise.
        /// </summary>
        public void UpdateFlag(bool needBeta) => WriteIniValue(FlagKey, needBeta ? BetaFlagValue : string.Empty);

        private string ReadIniValue(string key)
        {
            var lines = ReadIniLines();
            var index = FindIniKey(lines, key);
            // The value is everything after the first '=', trimmed, so a line NewTarget = C:\a=b
            // reads as C:\a=b. A missing key gives null, while a key with nothing after '=' gives
            // an empty string.
            return index < 0 ? null : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets key=value under [Target] in the ini, adding the section or key when missing.
        /// </summary>
        private void WriteIniValue(string key, string value)
        {
            var lines = ReadIniLines();
            // Keys are written without spaces around '='. A key found under another casing keeps
            // its line position but is rewritten with this casing.
            var line = key + "=" + value;
            var index = FindIniKey(lines, key);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else
            {
                // The section header must match exactly, case included, as in FindIniKey.
                var section = lines.FindIndex(l => l.Trim() == "[" + DalsaNexIniSection + "]");
                if (section < 0)
                {
                    // With no section, or no file, the header is appended at the end and the key
                    // goes directly below it.
                    lines.Add("[" + DalsaNexIniSection + "]");
                    section = lines.Count - 1;
                }
                // A new key goes first in the section, right after the first [Target] header.
                lines.Insert(section + 1, line);
            }
            // The whole file is rewritten each time and is created when absent.
            File.WriteAllLines(_dalsaNexIniPath, lines);
        }

        /// <summary>
        /// A missing ini reads as no lines, so reads return null and the first write creates the
        /// file.
        /// </summary>
        private List<string> ReadIniLines()
            => File.Exists(_dalsaNexIniPath) ? File.ReadAllLines(_dalsaNexIniPath).ToList() : new List<string>();

        /// <summary>
        /// Index of the key's line inside the [Target] section, or -1.
        /// </summary>
        private static int FindIniKey(List<string> lines, string key)
        {
            // Tracks whether the scan is inside [Target]. Any other header turns it off, so a key
            // of the same name in another section is ignored.
            var inSection = false;
            for (var i = 0; i < lines.Count; i++)
            {
                var line = lines[i].Trim();
                // Headers are recognised on the trimmed line, so indented section names still
                // switch the state.
                if (line.StartsWith("["))
                    inSection = line == "[" + DalsaNexIniSection + "]";
                else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            // -1 when the key is absent or sits only outside [Target]; if the key repeats, the
            // first match wins.
            return -1;
        }
    }
}
