// Stand-in for CefSharp.dll (CefSharp package, not served here): the browser and handler interfaces the
// launcher's browser code implements or holds, the load event argument types its handlers name, and the engine's start
// with the schemes of the program's own (the factory that serves a scheme's requests). The engine itself is not here:
// nothing renders, and no page makes a request.
using System;

namespace CefSharp
{
    /// <summary>A browser control.</summary>
    public interface IWebBrowser : IDisposable
    {
        /// <summary>The address of the page shown.</summary>
        string Address { get; }

        /// <summary>Goes to the address.</summary>
        void Load(string url);

        /// <summary>Goes back to the address before, if there is one.</summary>
        void Back();

        /// <summary>Goes forward to the address gone back from, if there is one.</summary>
        void Forward();
    }

    public interface ILifeSpanHandler { }
    public interface IKeyboardHandler { }
    public interface IDisplayHandler { }
    public interface ILoadHandler { }
    public interface IDownloadHandler { }
    public interface IRequestHandler { }
    public interface IResourceRequestHandler { }

    /// <summary>A browser of the engine (what a handler is handed).</summary>
    public interface IBrowser { }

    /// <summary>A frame of a page.</summary>
    public interface IFrame { }

    /// <summary>What a handler gives back for a request it serves.</summary>
    public interface IResourceHandler { }

    /// <summary>A request a page makes.</summary>
    public interface IRequest
    {
        string Url { get; set; }
    }

    /// <summary>A request, as the engine hands it to a handler.</summary>
    public class Request : IRequest
    {
        public string Url { get; set; }
    }

    /// <summary>Serves the requests of a scheme registered for it; null lets the engine go on as it would.</summary>
    public interface ISchemeHandlerFactory
    {
        IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request);
    }

    /// <summary>A scheme of the program's own and the factory that serves its requests.</summary>
    public class CefCustomScheme
    {
        public string SchemeName { get; set; }

        public ISchemeHandlerFactory SchemeHandlerFactory { get; set; }
    }

    /// <summary>The engine's settings: here only the schemes registered.</summary>
    public abstract class CefSettingsBase
    {
        public System.Collections.Generic.List<CefCustomScheme> CefCustomSchemes { get; } = new System.Collections.Generic.List<CefCustomScheme>();

        public void RegisterScheme(CefCustomScheme scheme) => CefCustomSchemes.Add(scheme);
    }

    /// <summary>The engine's start: it keeps the settings it is started with (once a process).</summary>
    public static class Cef
    {
        private static CefSettingsBase _settings;

        public static bool Initialize(CefSettingsBase settings)
        {
            if (_settings != null)
                return false;
            _settings = settings;
            return true;
        }
    }

    /// <summary>Named only as a handler's type argument; nothing raises or reads it.</summary>
    public class FrameLoadStartEventArgs : EventArgs { }

    /// <summary>Named only as a handler's type argument; nothing raises or reads it.</summary>
    public class FrameLoadEndEventArgs : EventArgs { }
}

namespace CefSharp.Handler
{
    /// <summary>Handler bases: each implements its interface with CEF's default behaviour (nothing to override).</summary>
    public class DisplayHandler : IDisplayHandler { }
    public class LifeSpanHandler : ILifeSpanHandler { }
    public class LoadHandler : ILoadHandler { }
    public class DownloadHandler : IDownloadHandler { }
    public class RequestHandler : IRequestHandler { }
    public class ResourceRequestHandler : IResourceRequestHandler { }
}
