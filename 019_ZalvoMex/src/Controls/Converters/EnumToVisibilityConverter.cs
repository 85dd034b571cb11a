using System.Globalization;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZalvoMex.Controls.Converters
{
    public partial class EnumToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// When true, the visibility result is inverted.
        /// </summary>
        private bool _isReverse;

        /// <summary>
        /// When true, an equal value is Collapsed and any other Visible.
        /// </summary>
        public bool IsReverse
        {
            get => _isReverse;
            set => _isReverse = value;
        }

        /// <summary>
        /// Visible when the enum value's name equals the parameter, otherwise Collapsed (the other way round with IsReverse).
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var equals = value != null && parameter != null && string.Equals(value.ToString(), parameter.ToString(), StringComparison.Ordinal);
            return equals != _isReverse ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
