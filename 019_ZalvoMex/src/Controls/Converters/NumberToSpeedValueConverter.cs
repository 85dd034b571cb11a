/*
 * Formats a bytes-per-second number as speed text in a chosen unit. The first value is converted
 * with the invariant culture, and bad input gives empty text instead of throwing. The unit comes
 * from the second value, or is megabytes per second when that value is missing.
 */
using System.Globalization;
using System;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 숫자를 속도로 표시해준다.
    /// </summary>
    public partial class NumberToSpeedValueConverter : IMultiValueConverter
    {
        private const SpeedUnit DefaultSpeedUnit = SpeedUnit.MegaBytePerSecond;
        private const string DefaultFormat = "F2";

        /// <summary>
        /// values[0] is a speed in bytes per second, values[1] the unit to show it in (DefaultSpeedUnit when
        /// missing); the result is the number with DefaultFormat and the unit's name, e.g. "1.50 MB/s".
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || values[0] == null)
                return string.Empty;

            double bytesPerSecond;
            try
            {
                bytesPerSecond = System.Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                return string.Empty;
            }

            var unit = values.Length > 1 && values[1] is SpeedUnit speedUnit ? speedUnit : DefaultSpeedUnit;
            double speed;
            string name;
            switch (unit)
            {
                // Bit units step by 1000 after multiplying by 8, while byte units step by 1024.
                // For example, 1,000,000 bytes per second is 8000.00 Kbps but 976.56 KB/s.
                case SpeedUnit.KiloBitPerSecond: speed = bytesPerSecond * 8 / 1000; name = "Kbps"; break;
                case SpeedUnit.KiloBytePerSecond: speed = bytesPerSecond / 1024; name = "KB/s"; break;
                case SpeedUnit.MegaBitPerSecond: speed = bytesPerSecond * 8 / 1000 / 1000; name = "Mbps"; break;
                // Any unit not listed, the default included, is shown in MB/s: 1,572,864 bytes per
                // second gives 1.50 MB/s.
                default: speed = bytesPerSecond / 1024 / 1024; name = "MB/s"; break;
            }

            // Invariant formatting keeps the decimal separator a dot in every culture.
            return $"{speed.ToString(DefaultFormat, CultureInfo.InvariantCulture)} {name}";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
