using CefSharp;
using CefSharp.Handler;
using log4net;
using ZalvoMex.Core;

namespace ZalvoMex.Cef.CefHandlers
{
    public partial class SchemeHandlerFactory : ISchemeHandlerFactory
    {
        private const string LoginTokenParamKey = "login_token";
        private const string AuthnTokenParamKey = "authn_token";
        private const string ErrorCodeParamKey = "errorCode";
        private const string IgnoreErrorParamKey = "ignore_error";
        /// <summary>
        /// Scheme names are case-insensitive. The return URIs below all start with this scheme.
        /// </summary>
        public const string CustomScheme = "purple";
        /// <summary>
        /// Each return URI must start with CustomScheme plus "://". Keep them in step if the scheme
        /// changes.
        /// </summary>
        public const string SignUpReturnUri = "purple://signup";
        public const string SignInReturnUri = "purple://signin";
        public const string IdentificationReturnUri = "purple://identity.example";
    }
}
