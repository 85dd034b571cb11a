/*
 * Chrome launcher that reuses the Chromium launch logic and only supplies the App Paths registry
 * key used to find chrome.exe.
 */
namespace Formula.Core.Browsers
{
    public class ChromeBrowser : ChromiumBrowserBase
    {
        private const string ChromeRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";

        public ChromeBrowser() : base(ExternalBrowserKind.Chrome)
        {
        }

        protected override string GetRegistryPath()
        {
            return ChromeRegistryPath;
        }
    }
}
