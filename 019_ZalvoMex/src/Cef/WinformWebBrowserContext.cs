using CefSharp;
using CefSharp.WinForms;
using log4net;
using ZalvoMex.Cef.CefHandlers;
using ZalvoMex.Containers;
using ZalvoMex.Core.Resources;
using ZalvoMex.Helpers;
using System;
using System.Windows;
using System.Windows.Forms.Integration;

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
