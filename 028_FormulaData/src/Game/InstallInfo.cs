/*
 * Settable install and uninstall data for a game: installer type, download and program locations,
 * images, package requirements, and the registry, start menu and directory paths named for
 * uninstall.
 */
using Formula.Data.Models;
using System;

namespace Formula.Data.Game
{
    public class InstallInfo
    {
        public GameInstallerType GameInstallerType { get; set; }
        public string AppUri { get; set; }
        public string DownloadFolder { get; set; }
        public string ProgramName { get; set; }
        public string InstallGameImage { get; set; }
        public string IcoGameImage { get; set; }
        public string EulaDownloadUri { get; set; }
        public PackageRequirement[] PackageRequirements { get; set; }
        public bool SupportInstallScript { get; set; }
        /// <summary>
        /// Kept as a string rather than a number, so any size parsing is left to the code that
        /// reads it.
        /// </summary>
        public string InstalledFullSize { get; set; }
        /// <summary>
        /// Marked obsolete, as is LegacyUninstallRegistryKey below. UninstallRegistryConfigs is the
        /// registry setting here that carries no such mark.
        /// </summary>
        [Obsolete("운영 불필요 항목으로 게임 설정에서 제거 예정.")]
        public string UninstallRegistryKey { get; set; }
        [Obsolete("운영 불필요 항목으로 게임 설정에서 제거 예정.")]
        public string LegacyUninstallRegistryKey { get; set; }
        public string[] StartMenuFilePaths { get; set; }
        public UninstallRegistryConfig[] UninstallRegistryConfigs { get; set; }
        public string[] UninstallDirectoryPaths { get; set; }
        public SpecialFolderPath AdditionalUninstallPath { get; set; }
        public bool UseOnlySupportedUninstallRegistry { get; set; }
        public string ManufacturerType { get; set; }
        public bool SupportsAutoInstallReservation { get; set; }
        public bool NeedReinstall { get; set; }
        public string ReinstallKeepFilePattern { get; set; }
    }
}
