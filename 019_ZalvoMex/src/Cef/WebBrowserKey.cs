/*
 * Identifies a browser by tag, main-window ownership and platform, with value equality so a key
 * can index a dictionary. Equals and GetHashCode use the same three fields with ordinal string
 * rules, so equal keys always hash alike. ToString gives a short readable form.
 */
using System;

namespace ZalvoMex.Cef
{
    public partial class WebBrowserKey : IEquatable<WebBrowserKey>
    {
        private readonly string _tag;
        private readonly bool _isMainWindowOwner;
        private readonly BrowserPlatform _platform;

        public WebBrowserKey(string tag, bool isMainWindowOwner, BrowserPlatform platform)
        {
            _tag = tag;
            _isMainWindowOwner = isMainWindowOwner;
            _platform = platform;
        }

        public string Tag => _tag;

        public BrowserPlatform Platform => _platform;

        /// <summary>
        /// Two keys are the same browser when tag (case-sensitive), owner and platform all match.
        /// </summary>
        public bool Equals(WebBrowserKey other)
        {
            // A key is never equal to null.
            if (ReferenceEquals(null, other))
                return false;

            return ReferenceEquals(this, other)
                   || (string.Equals(_tag, other._tag, StringComparison.Ordinal)
                       && _isMainWindowOwner == other._isMainWindowOwner
                       && _platform == other._platform);
        }

        public override bool Equals(object obj) => Equals(obj as WebBrowserKey);

        public override int GetHashCode()
        {
            unchecked
            {
                // A null tag hashes as 0, which agrees with Equals treating two null tags as
                // equal.
                var hash = _tag != null ? StringComparer.Ordinal.GetHashCode(_tag) : 0;
                // Multiplying by the odd prime 397 spreads the fields across the hash, and the
                // unchecked block lets the product wrap instead of throwing.
                hash = (hash * 397) ^ _isMainWindowOwner.GetHashCode();
                return (hash * 397) ^ (int)_platform;
            }
        }

        /// <summary>
        /// For example, tag Home on WPF owned by the main window gives "Home(Wpf, main)"; without
        /// ownership the suffix is left off.
        /// </summary>
        public override string ToString() => $"{_tag}({_platform}{(_isMainWindowOwner ? ", main" : string.Empty)})";
    }
}
