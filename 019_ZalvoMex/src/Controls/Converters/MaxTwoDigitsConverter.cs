using System.Globalization;
using System;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 두자리수 까지만 표시 (99+ 표시)
    /// </summary>
    public partial class MaxTwoDigitsConverter : IValueConverter
    {
        /// <summary>
        /// Shown in place of any value above 99, e.g. 100.
        /// </summary>
        public const string MaxDigits = "99+";

        /// <summary>
        /// A number above 99 becomes MaxDigits; any other value is shown as it is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return long.TryParse(value.ToString(), out var number) && number > 99 ? MaxDigits : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
