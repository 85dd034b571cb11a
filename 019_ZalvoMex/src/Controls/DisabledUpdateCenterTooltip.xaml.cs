using ZalvoMex.Models;
using ZalvoMex.StaticValues;
using PurpleStyles.Converters;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Update Center에 툴팁 Disable Content 입니다.
    /// </summary>
    public partial class DisabledUpdateCenterTooltip : UserControl
    {
    }
}
