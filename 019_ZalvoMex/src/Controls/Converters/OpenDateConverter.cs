using System.Globalization;
using System;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 오픈일 컨버터
    /// Ex, {OpenDate} 오픈
    /// </summary>
    public partial class OpenDateConverter : IMultiValueConverter
    {
        private const string OpenDateReplaceString = "{OpenDate}";
        /// <summary>
        /// HH is the 24-hour clock. MM is the month and mm is the minutes.
        /// </summary>
        private const string OpenDateFormat = "yyyy. MM. dd. HH:mm";

        /// <summary>
        /// values[0] is the text, values[1] the open date written with OpenDateFormat in place of OpenDateReplaceString.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2 || !(values[0] is string text) || !(values[1] is DateTime openDate))
                return string.Empty;

            return text.Replace(OpenDateReplaceString, openDate.ToString(OpenDateFormat, CultureInfo.InvariantCulture));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
