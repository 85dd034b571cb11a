// Stand-in for CefSharp.dll (CefSharp package, not served here): the browser and handler interfaces the
// launcher's browser code implements or holds, and the load event argument types its handlers name. The engine itself
// is not here; these declare what the code names, nothing more.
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
    public interface ISchemeHandlerFactory { }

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
