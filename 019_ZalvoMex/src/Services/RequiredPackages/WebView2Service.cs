using Formula.Services.Log.Handlers;
using Microsoft.Win32;
using Formula.Storage;

namespace ZalvoMex.Services.RequiredPackages
{
    /// <summary>
    /// Reads the installed WebView2 version from the registry.
    /// </summary>
    public class WebView2Service : IWebView2Service
    {
        /// <summary>
        /// Installed version is read from value "pv" under this key and client ID.
        /// </summary>
        private const string RegistryPath = @"SOFTWARE\Microsoft\EdgeUpdate\Clients";
        private const string WebView2Key = @"{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
        private const string VersionKey = "pv";

        /// <summary>
        /// True while no WebView2 runtime version is registered, so it can be downloaded.
        /// </summary>
        public bool IsDownloadable()
        {
            using (var key = Registry.LocalMachine.OpenSubKey($@"{RegistryPath}\{WebView2Key}"))
            {
                return string.IsNullOrEmpty(key?.GetValue(VersionKey) as string);
            }
        }
    }
}
