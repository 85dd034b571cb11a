/*
 * Static holder of registry names: a root key, Software and Shortcuts key names, and value names
 * for the base folder, the download-install flag and the installer language.
 */
using Microsoft.Win32;

namespace ZalvoMex.Services
{
    public static class RegistryService
    {
        private const string RegistryRoot = "welvelio";
        public const string BaseDir = "BaseDir";
        public const string IsDownloadInstall = "IsDownloadInstall";
        private const string InstallerLanguage = "InstallerLanguage";
        private const string Software = "Software";
        private const string Shortcuts = "Shortcuts";
    }
}
