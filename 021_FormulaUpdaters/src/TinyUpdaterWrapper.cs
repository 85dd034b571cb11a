/*
 * Thin guard layer over the native updater calls: each method checks its string inputs, then hands
 * them to the matching native function. An empty server address or game id makes the info and
 * version lookups return null or 0, but makes the version and hash checks throw
 * ArgumentNullException.
 */
namespace Formula.Updaters
{
    using System;
    using global::TinyUpdater.NET;
    using Formula.Data.Models;
    using Formula.Updaters.Data;

    /// <summary>
    /// Class for interaction with the TinyUpdater
    /// </summary>
    internal class TinyUpdaterWrapper
    {
        public CompanyServiceInfo GetCompanyServiceInfo(string updateServerAddress, string gameId, uint serviceRegion)
        {
            if (!string.IsNullOrEmpty(updateServerAddress) && !string.IsNullOrEmpty(gameId))
            {
                USNativeMethods.CompanyServiceInfo serviceInfo = new USNativeMethods.CompanyServiceInfo();
                // The native call fills the struct passed by ref; that struct is then wrapped
                // together with an UpdateInfo rebuilt from the same inputs.
                USNativeMethods.GetCompanyServiceInfo(ref serviceInfo, updateServerAddress, gameId, serviceRegion);

                // serviceRegion is cast back to CompanyId, so the enum value UpdateSystem cast to
                // uint comes back unchanged.
                return new CompanyServiceInfo(new Formula.Data.Game.UpdateInfo { UpdateServerAddress = updateServerAddress, UpdateServerGameId = gameId, UpdateServerCompanyId = (CompanyId)serviceRegion }, serviceInfo);
            }

            // Null means no lookup was made; UpdateSystem.GetCompanyServiceInfo passes this null
            // on instead of throwing.
            return null;
        }

        public bool CheckLatestVersion(string updateServerAddress, string gameId, uint serviceRegion, string installPath, bool hashCheck, uint forceGlobalVersion)
        {
            if (string.IsNullOrEmpty(updateServerAddress)) throw new ArgumentNullException(nameof(updateServerAddress));
            if (string.IsNullOrEmpty(gameId)) throw new ArgumentNullException(nameof(gameId));

            // UpdateSystem calls this with hashCheck false and negates the result to get
            // NeedsUpdate.
            return USNativeMethods.CheckLatestVersion(updateServerAddress, gameId, serviceRegion, installPath, hashCheck, forceGlobalVersion);
        }

        public bool CheckFilesHash(string updateServerAddress, string gameId, uint serviceRegion, string installPath)
        {
            if (string.IsNullOrEmpty(updateServerAddress)) throw new ArgumentNullException(nameof(updateServerAddress));
            if (string.IsNullOrEmpty(gameId)) throw new ArgumentNullException(nameof(gameId));

            return USNativeMethods.CheckFilesHash(updateServerAddress, gameId, serviceRegion, installPath, 0);
        }

        public int GetLocalVersion(string targetDirectory, string gameId)
        {
            if (!string.IsNullOrEmpty(targetDirectory) && !string.IsNullOrEmpty(gameId))
            {
                return (int)USNativeMethods.GetLocalVersion(targetDirectory, gameId);
            }

            // 0 is returned for an unknown version when either input is empty, with no native
            // call.
            return 0;
        }

        public bool NeedsLanguagePakUpdate(string gameId, string gameInstallPath, string languagePak)
        {
            if (string.IsNullOrEmpty(gameId)) throw new ArgumentNullException(nameof(gameId));
            if (string.IsNullOrEmpty(gameInstallPath)) throw new ArgumentNullException(nameof(gameInstallPath));
            // An empty pak name skips the native call and yields false, which UpdateSystem negates
            // to true.
            if (string.IsNullOrEmpty(languagePak)) return false;

            // The native folder check result is returned unchanged; UpdateSystem negates it.
            return USNativeMethods.CheckSelectedFolders(gameId, gameInstallPath, languagePak);
        }
    }
}
