using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 업데이트 툴팁 Multi Play (Lv.WebService) Disable Content 입니다.
    /// </summary>
    public partial class DisabledUpdateMultiplayTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, so one converter instance serves every conversion.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
