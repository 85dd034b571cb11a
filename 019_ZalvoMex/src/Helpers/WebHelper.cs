/*
 * Holds web constants: Facebook and Google cookie domains and URLs, the portal domain with its
 * session and token cookie names, and a host pattern for the portal and studio sites. It also
 * holds the mailto scheme, the HTTP error range 400 to 599 with zero listed beside it, and a
 * static browser handler.
 */
using ZalvoMex.Handlers;

namespace ZalvoMex.Helpers {
    public static class WebHelper {

        #region Private Constant Fields

        private const string FacebookDomain = ".facebook.com";
        private const string FacebookUrl = "https://www.facebook.com";
        private const string GoogleDomain = ".google.com";
        private const string GoogleUrl = "https://www.google.com";
        private const string WelveLioDomain = ".portal.example";
        private const string WelveLioSessionCookie = "GPVLU";
        private const string WelveLioLimeCookie = "lime-jwt";
        private const string WelveLioRegex = "portal.example|studio.example|studio-jp.example";
        private const string MailtoScheme = "mailto";
        private const int InvalidHttpStatusCodeMax = 599;
        private const int InvalidHttpStatusCodeMin = 400;
        private const int InvalidHttpStatusCodeZero = 0;

        #endregion

        #region Private Static Fields

        private static IOpenBrowserHandler _browserHandler;

        #endregion

    }
}
