/*
 * Builds web content addresses by appending a content path to the configured home domain.
 */
using CefSharp;
using System.Windows;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.WebService
{
    public class WebContentsProvider
    {
        #region ContentId
        /// <summary>
        /// Each id is a path with a leading slash, which GetUri appends as it is.
        /// </summary>
        public const string Main = "/main";
        public const string Game = "/game";
        public const string Bundle = "/bundle";
        public const string Index = "/index";
        public const string IndexAuth = "/index?authnToken=";
        public const string Loading = "/loading";
        public const string Notification = "/notification";
        public const string Notice = "/notice";
        public const string Wishlist = "/favorite";
        public const string Cart = "/cart";
        #endregion

        private readonly ILogHandler _logHandler;
        /// <summary>
        /// GetUri reads HomeDomainUri on each call and trims its trailing slashes, so a domain
        /// ending in '/' does not produce a double slash before the path; a null domain leaves only
        /// the path, such as /main.
        /// </summary>
        private readonly LauncherAppConfig _launcherAppConfig;

        public WebContentsProvider(ILogHandler logHandler, LauncherAppConfig launcherAppConfig)
        {
            _logHandler = logHandler;
            _launcherAppConfig = launcherAppConfig;
        }

        /// <summary>
        /// The content's address: its id appended to the web host (the config's home domain).
        /// </summary>
        public string GetUri(string contentId) => _launcherAppConfig.HomeDomainUri?.TrimEnd('/') + contentId;
	}
}
