using CefSharp;
using log4net;
using ZalvoMex.Cef.CefHandlers;
using ZalvoMex.Helpers;
using System;
using System.Windows;

namespace ZalvoMex.Cef
{
    public partial class WinformWebBrowserContext : WebBrowserContext
    {
        private Action<IWebBrowser> _configAction;
        private bool _disposed;
        /// <summary>
        /// Wraps the WinForms browser so it can sit in a WPF element tree.
        /// </summary>
        private WindowsFormsHost _host;
    }
}
