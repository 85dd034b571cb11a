/*
 * Opens a URI in an external browser by trying browser kinds in a priority order, reports each
 * attempt to an optional callback, and returns the kind that opened. The public
 * OpenExternalBrowser stores the URI and window position in fields. The private overload then
 * reads those fields for each attempt and records the browser in _browser. If no kind opens or an
 * attempt throws, it falls back to Internet Explorer and returns Error_InternetExplorer. Dispose
 * releases the browser held at that time.
 */
using Formula.Core.Browsers;
using Formula.Services.ThirdPartySignIn.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Formula.Services.ThirdPartySignIn
{
    internal class ExternalBrowserController : IDisposable
    {
        private readonly IList<ExternalBrowserKind> _browserPriority;
        private readonly Action<IDictionary<string, string>> _onBrowserOpen;
        /// <summary>
        /// Used when the caller passes an empty Rectangle. Rectangle.IsEmpty is true only when X,
        /// Y, Width and Height are all zero, so new Rectangle(0, 0, 0, 0) becomes a 600 by 800
        /// window at the origin.
        /// </summary>
        private readonly Rectangle _defaultBrowserPosition = new Rectangle(0, 0, 600, 800);

        private IWebBrowser _browser;
        private Rectangle _browserPosition;
        private bool _disposed = false;
        private string _uri;

        public ExternalBrowserController(
            Action<IDictionary<string, string>> onBrowserOpen = null,
            IList<ExternalBrowserKind> browserPriority = null)
        {
            _onBrowserOpen = onBrowserOpen;
            // A null or empty list falls back to Chrome, Edge, Default; a non-empty list is stored
            // by reference as given.
            _browserPriority =
                browserPriority != null && browserPriority.Any()
                ? browserPriority
                : GetDefaultPriority();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public ExternalBrowserKind OpenExternalBrowser(string uri, Rectangle browserPosition)
        {
            if (string.IsNullOrEmpty(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }
            // The private overload reads these fields instead of taking parameters, so both must
            // be set before the loop starts.
            _uri = uri;
            _browserPosition = browserPosition.IsEmpty ? _defaultBrowserPosition : browserPosition;

            try
            {
                bool browserOpened_IsSuccess = false;
                // The first kind whose Open reports IsOpen is returned. A kind with no case leaves
                // the flag false, since any earlier true already returned, and the loop moves on.
                foreach (var browserKind in _browserPriority)
                {
                    switch (browserKind)
                    {
                        case ExternalBrowserKind.Default:
                            browserOpened_IsSuccess = OpenExternalBrowser(new DefaultBrowser());
                            break;
                        case ExternalBrowserKind.Chrome:
                            browserOpened_IsSuccess = OpenExternalBrowser(new ChromeBrowser());
                            break;
                        case ExternalBrowserKind.InternetExplorer:
                            browserOpened_IsSuccess = OpenExternalBrowser(new InternetExplorerBrowser());
                            break;
                        case ExternalBrowserKind.Edge:
                            browserOpened_IsSuccess = OpenExternalBrowser(new EdgeBrowser());
                            break;
                        case ExternalBrowserKind.Firefox:
                            browserOpened_IsSuccess = OpenExternalBrowser(new FirefoxBrowser());
                            break;
                    }

                    if (browserOpened_IsSuccess)
                    {
                        return browserKind;
                    }
                }
            }
            catch (Exception)
            {
                // Automatically move to the 'InternetExplorerBrowser' below.
            }

            // Reached when no listed kind opened or any attempt threw. The outcome of this attempt
            // is not checked, so Error_InternetExplorer is returned either way.
            OpenExternalBrowser(new InternetExplorerBrowser());
            return ExternalBrowserKind.Error_InternetExplorer;
        }

        /// <summary>
        /// Runs its body once. With true it disposes the browser in _browser if it implements
        /// IDisposable, which is only the most recently tried one, because each attempt overwrites
        /// the field.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                (_browser as IDisposable)?.Dispose();
                _browser = null;
            }

            _disposed = true;
        }

        /// <summary>
        /// Replaces _browser and opens the stored URI at the stored position. It then hands the
        /// callback a dictionary keyed by the nameof values IsOpen, ProcessName and
        /// _browserPosition, and returns IsOpen.
        /// </summary>
        private bool OpenExternalBrowser(IWebBrowser browser)
        {
            _browser = browser;
            var openedResult = _browser.Open(_uri, _browserPosition);

            var loggingData = new Dictionary<string, string>
            {
                { nameof(openedResult.IsOpen), openedResult.IsOpen.ToString() },
                { nameof(openedResult.ProcessName), openedResult.ProcessName },
                { nameof(_browserPosition), _browserPosition.ToString() }
            };

            _onBrowserOpen?.Invoke(loggingData);

            return openedResult.IsOpen;
        }

        private IList<ExternalBrowserKind> GetDefaultPriority()
        {
            return new List<ExternalBrowserKind>
            {
                ExternalBrowserKind.Chrome,
                ExternalBrowserKind.Edge,
                ExternalBrowserKind.Default,
            };
        }
    }
}
