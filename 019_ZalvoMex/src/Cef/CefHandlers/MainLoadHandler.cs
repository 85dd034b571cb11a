/*
 * Extends the app's LoadHandler and keeps a saved load-start URL plus handlers for frame load
 * start and end events.
 */
using CefSharp;
using CefSharp.Handler;
using log4net;
using ZalvoMex.Core;
using ZalvoMex.Services;
using System;
using System.Windows.Controls;

namespace ZalvoMex.Cef.CefHandlers
{
    public class MainLoadHandler : LoadHandler
    {
        private string _savedLoadStartUrl;
        private EventHandler<FrameLoadStartEventArgs> _navigation;
        private EventHandler<FrameLoadEndEventArgs> _frameLoadEnd;
    }
}
