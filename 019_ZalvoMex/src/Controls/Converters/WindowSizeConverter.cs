using Splat;
using System.Windows;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    public partial class WindowSizeConverter : IValueConverter
    {
        /// <summary>
        /// Lower bound of 600 used for the maximized size.
        /// </summary>
        private const int MaximizedMinSize = 600;
    }
}
