/*
 * Collects the exceptions from a failed attempt to open a URI in a given browser kind. It records
 * the kind and the URI and builds the message "Open failed(kind): uri". Because of params, it may
 * be given any number of exceptions.
 */
using Formula.Core.Browsers;
using System;

namespace Formula.Core.Exceptions
{
    public class UriOpenFailedException : AggregateException
    {
        #region Properties

        public ExternalBrowserKind BrowserKind { get; }
        public string Uri { get; }

        #endregion Properties

        #region Constructors

        public UriOpenFailedException(ExternalBrowserKind browserKind, string uri, params Exception[] exception) : base($"Open failed({browserKind}): {uri}", exception)
        {
            BrowserKind = browserKind;
            Uri = uri;
        }

        #endregion Constructors
    }
}
