using Splat;
using System;
using System.Globalization;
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

        /// <summary>
        /// A length of the screen's work area becomes the window's maximized length, never below 600.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is double length ? Math.Max(length, MaximizedMinSize) : DependencyProperty.UnsetValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
