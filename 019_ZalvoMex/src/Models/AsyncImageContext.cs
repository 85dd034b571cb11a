using System;
using System.Reactive.Disposables;
using System.Windows.Media.Imaging;

using ReactiveUI;


namespace ZalvoMex.Models
{
    /// <summary>
    /// Image that loads from a URI and can fall back to a resource. ReactiveObject lets bindings
    /// see the image once it is set.
    /// </summary>
    public class AsyncImageContext : ReactiveObject
    {
        /// <summary>
        /// Width to decode to, which limits memory for large images.
        /// </summary>
        private readonly int _decodePixelWidth;
        /// <summary>
        /// Resource used when the URI cannot be loaded.
        /// </summary>
        private readonly string _fallbackResource;
        private readonly BitmapCreateOptions _options;
        /// <summary>
        /// Not readonly, because it is set after loading finishes.
        /// </summary>
        private BitmapImage _imageSource;
        private readonly Uri _imageUri;
    }
}
