using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 설치 툴팁의 Disable Content입니다. 
    /// 설치, 업데이트, 재설치 중 툴팁을 나타냄
    /// </summary>
    public partial class DisabledInstallTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, so one converter instance serves every conversion.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
