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
        /// <summary>
        /// Two decimals, e.g. 3.14159 is shown as "3.14".
        /// </summary>
        private const string DefaultFormat = "F2";
    }
}
