using System;
using CefSharp;
using CefSharp.Handler;
using log4net;
using ZalvoMex.Core;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Cef.CefHandlers
{
    public partial class SchemeHandlerFactory : ISchemeHandlerFactory
    {
        private const string LoginTokenParamKey = "login_token";
        private const string AuthnTokenParamKey = "authn_token";
        private const string ErrorCodeParamKey = "errorCode";
        private const string IgnoreErrorParamKey = "ignore_error";
        /// <summary>
        /// The UI string shown for a page return that signs no one in.
        /// </summary>
        private const string SignInErrorKey = "SignInErrorSystem";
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

        private readonly SignInWebViewController _signInWebViewController;

        public SchemeHandlerFactory(SignInWebViewController signInWebViewController)
        {
            _signInWebViewController = signInWebViewController;
        }

        /// <summary>
        /// The login web page ends by going to SignInReturnUri with its login token (or its error
        /// code): that is the page's result, handed to the sign-in waiting on it; a return with an
        /// error code or no token fails with the sign-in error's text. Nothing is served back (null).
        /// </summary>
        public IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request)
        {
            if (Uri.TryCreate(request.Url, UriKind.Absolute, out var uri)
                && string.Equals(uri.GetLeftPart(UriPartial.Path).TrimEnd('/'), SignInReturnUri, StringComparison.OrdinalIgnoreCase))
            {
                var query = ParseQuery(uri.Query);
                int.TryParse(query[ErrorCodeParamKey], out var errorCode);
                var token = query[LoginTokenParamKey];
                _signInWebViewController.Complete(new LoginWebSignInResult(token, errorCode, errorCode != 0 || string.IsNullOrEmpty(token)
                    ? ZalvoMex.Common.LocalizationEx.GetUiString(SignInErrorKey, System.Globalization.CultureInfo.CurrentUICulture) : null));
            }

            return null;
        }

        private static System.Collections.Specialized.NameValueCollection ParseQuery(string query)
        {
            var values = new System.Collections.Specialized.NameValueCollection(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                values[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : string.Empty;
            }

            return values;
        }
    }
}
