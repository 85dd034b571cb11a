using PurpleStyles.Converters;
using ZalvoMex.Models;
using System.Windows.Data;

namespace ZalvoMex.Controls.Converters
{
    /// <summary>
    /// 게임 삭제 툴팁의 Disable Content입니다. 
    /// 게임삭제중 다른기능을 이용하지 못하도록 막기 위함.
    /// </summary>
    public partial class DisabledUninstallToolTipConverter : IMultiValueConverter
    {
        /// <summary>
        /// Readonly, so one converter instance serves every conversion of this tooltip.
        /// </summary>
        private readonly AsciiToCharConverter _asciiToCharConverter;
    }
}
