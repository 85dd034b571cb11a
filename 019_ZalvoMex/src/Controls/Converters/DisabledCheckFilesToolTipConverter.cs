using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 경구겅 체크 툴팁  Disable Content입니다. 점검중 또는 게임가드가 닫힌경우 보여짐 
    /// </summary>
    public partial class DisabledCheckFilesToolTipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, so one converter instance serves every conversion.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
