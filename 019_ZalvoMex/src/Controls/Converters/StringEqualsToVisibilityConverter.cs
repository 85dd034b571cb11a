using System.Globalization;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 값 체크를 직접할 수 있도록 하는 Converter. Static 리소스에 Visibility 바인딩을 처리하기 위한 컨버터.
    /// </summary>
    public partial class StringEqualsToVisibilityConverter : IValueConverter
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
        /// Visible when the text equals the parameter, otherwise Collapsed (the other way round with IsReverse).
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
