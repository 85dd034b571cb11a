using ZalvoMex.Models;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// Uri을 Bitmap으로 변환하여 받아주는 Converter
    /// </summary>
    [ValueConversion(typeof(object), typeof(AsyncImageContext))]
    public sealed partial class UriAddressToBitmapImageConverter : IValueConverter
    {
        private string _imageKey;
        /// <summary>
        /// Defaults to a single None entry, so no special creation options apply unless set.
        /// </summary>
        private BitmapCreateOptions[] _createOptions = new BitmapCreateOptions[] { BitmapCreateOptions.None };

        /// <summary>
        /// Resource key of the image shown when the address cannot be loaded.
        /// </summary>
        public string ImageKey
        {
            get => _imageKey;
            set => _imageKey = value;
        }

        /// <summary>
        /// Options the image is created with, combined.
        /// </summary>
        public BitmapCreateOptions[] CreateOptions
        {
            get => _createOptions;
            set => _createOptions = value;
        }

        /// <summary>
        /// An address (text or Uri) becomes an image context that loads it; anything else, or text
        /// that is no address, gives only the fallback image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var uri = value as Uri;
            if (uri == null && value is string text)
                Uri.TryCreate(text, UriKind.RelativeOrAbsolute, out uri);
            var options = (_createOptions ?? new BitmapCreateOptions[0]).Aggregate(BitmapCreateOptions.None, (all, x) => all | x);
            return new AsyncImageContext(uri, _imageKey, options);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
