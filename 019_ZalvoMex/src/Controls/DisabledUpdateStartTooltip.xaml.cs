using ZalvoMex.Models;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Update Start에 툴팁 Disable Content 입니다.
    /// </summary>
    public partial class DisabledUpdateStartTooltip : UserControl
    {
        public DisabledUpdateStartTooltip()
        {
            InitializeComponent();
        }
    }
}
