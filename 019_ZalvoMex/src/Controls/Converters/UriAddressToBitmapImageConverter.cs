using ZalvoMex.Models;
using System;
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
    }
}
