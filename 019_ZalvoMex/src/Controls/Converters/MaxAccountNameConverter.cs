using System.Globalization;
using System;
using System.Windows.Data;
using System.Reactive;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 우측상단 계정 명 길이 표시 컨버터
    /// 실제로 보여지는 길이는 Account ControlView에서 정의하지만
    /// 해당 컨버터는 Font 등을 사용할때 원하는 길이를 설정할 수 있도록 처리
    /// </summary>
    public partial class MaxAccountNameConverter : IValueConverter
    {
        /// <summary>
        /// Default length limit when none is given. Longer names get LimitSuffix appended.
        /// </summary>
        private const int DefaultLimitLength = 16;
        private const string LimitSuffix = "...";

        /// <summary>
        /// A name longer than the limit (the parameter, or DefaultLimitLength) is cut to it and ends with LimitSuffix.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string name))
                return value;

            var limit = parameter != null && int.TryParse(parameter.ToString(), out var length) ? length : DefaultLimitLength;
            return name.Length > limit ? name.Substring(0, limit) + LimitSuffix : name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
