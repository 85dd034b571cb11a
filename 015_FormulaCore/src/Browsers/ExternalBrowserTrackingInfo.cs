using System;

namespace Formula.Core.Browsers
{
    /// <summary>
    /// One browser tried while opening a page, with the error it gave (null when none).
    /// </summary>
    public class ExternalBrowserTrackingInfo
    {
        public ExternalBrowserTrackingInfo(ExternalBrowserKind browserKind, Exception exception)
        {
            BrowserKind = browserKind;
            Exception = exception;
        }

        public ExternalBrowserKind BrowserKind { get; }

        public Exception Exception { get; }

        public override string ToString()
        {
            return Exception == null ? BrowserKind.ToString() : $"{BrowserKind}({Exception.Message})";
        }
    }
}
