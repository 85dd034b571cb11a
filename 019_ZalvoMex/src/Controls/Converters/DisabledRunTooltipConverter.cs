using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 게임 실행 툴팁의 Disable Content입니다. 
    /// 1. 게임이 구동되지 않았을때 오픈안됨
    /// 2. 안분삭제된 게임 오픈안되도록함
    /// </summary>
    public partial class DisabledRunTooltipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, so one converter instance serves every conversion of this tooltip.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
