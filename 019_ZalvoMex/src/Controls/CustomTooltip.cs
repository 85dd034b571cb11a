using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// The launcher's tooltip, opened and closed by AutoOpenTooltipBehavior.
    /// </summary>
    public class CustomTooltip : ToolTip
    {
    }
}
