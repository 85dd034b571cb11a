namespace Formula.Core.Browsers
{
    public class WhaleBrowser : ChromiumBrowserBase
    {
        private const string WhaleRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\whale.exe";

        public WhaleBrowser() : base(ExternalBrowserKind.Whale)
        {
        }

        protected override string GetRegistryPath()
        {
            return WhaleRegistryPath;
        }
    }
}
