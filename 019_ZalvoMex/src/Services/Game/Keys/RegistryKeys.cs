/*
 * Holds the registry value names that this code writes and reads, as constants, so that every
 * writer and reader uses the same strings.
 */
namespace ZalvoMex.Services.Game.Keys
{
    public class RegistryKeys
    {
        public const string DisplayIcon = "DisplayIcon";

        public const string Uninstalling = "Uninstalling";

        public const string RegistryPath = "RegistryPath";

        /// <summary>
        /// GameDownloadInstallerBase.OnInstalled writes InstalledPath, alongside DisplayName, under
        /// the game's own uninstall entry.
        /// </summary>
        public const string InstalledPath = "InstalledPath";
        
        public const string StartMenuFileName = "StartMenuFileName";
        
        public const string ShortcutFileName = "ShortcutFileName";
        
        public const string UninstallRegistryInfoPath = "UninstallRegistryInfoPath";

        public const string Type = "Type";

        /// <summary>
        /// The following are windows appwiz.cpl values
        /// </summary>
        public const string DisplayName = "DisplayName";

        /// <summary>
        /// Like DisplayName, InstallLocation and the names after it are standard values that
        /// Windows reads from an uninstall entry for its installed-programs list.
        /// </summary>
        public const string InstallLocation = "InstallLocation";

        public const string InstallSource = "InstallSource";

        public const string UninstallString = "UninstallString";

        public const string Uninstall = "Uninstall";

        public const string Publisher = "Publisher";

        public const string HelpLink = "HelpLink";
    }
}
