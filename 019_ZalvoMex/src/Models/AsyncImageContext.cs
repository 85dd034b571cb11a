/*
 * Supplies a bindable image that loads from a URI on first read, with a named application resource
 * as the fallback. The getter fills the field directly, without change notification. A later
 * download failure goes through the notifying setter instead, so bound views switch to the
 * fallback.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Media.Imaging;

using ReactiveUI;


namespace ZalvoMex.Models
{
    public class AsyncImageContext : ReactiveObject
    {
        private readonly int _decodePixelWidth;
        private readonly string _fallbackResource;
        private readonly BitmapCreateOptions _options;
        private BitmapImage _imageSource;
        private readonly Uri _imageUri;

        public AsyncImageContext(Uri imageUri, string fallbackResource, BitmapCreateOptions options, int decodePixelWidth = 0)
        {
            _imageUri = imageUri;
            _fallbackResource = fallbackResource;
            _options = options;
            _decodePixelWidth = decodePixelWidth;
        }

        /// <summary>
        /// Starts loading on first read; a failed download puts the fallback resource in its place.
        /// </summary>
        public BitmapImage ImageSource
        {
            get
            {
                // If both the URI load and the fallback give null, the field stays null and every
                // later read tries again.
                if (_imageSource == null)
                    _imageSource = _imageUri == null ? FindFallback() : Load();
                return _imageSource;
            }
            private set => this.RaiseAndSetIfChanged(ref _imageSource, value);
        }

        private BitmapImage Load()
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.UriSource = _imageUri;
                image.CreateOptions = _options;
                // Zero, the default, keeps the image's own pixel width.
                if (_decodePixelWidth > 0)
                    image.DecodePixelWidth = _decodePixelWidth;
                image.EndInit();
                // This handler runs after Load has returned, so it has to publish the fallback
                // through the notifying setter.
                image.DownloadFailed += (s, e) => ImageSource = FindFallback();
                return image;
            }
            catch (Exception)
            {
                return FindFallback();
            }
        }

        /// <summary>
        /// Returns null when no key is set, when no Application exists, or when the resource is
        /// missing or is not a BitmapImage.
        /// </summary>
        private BitmapImage FindFallback()
            => string.IsNullOrEmpty(_fallbackResource) ? null : Application.Current?.TryFindResource(_fallbackResource) as BitmapImage;
    }
}
