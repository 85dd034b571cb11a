using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using MenuItem = System.Windows.Forms.MenuItem;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// NotifyIcon에 설정된 Menu에 관하여 Click시 Command 기능을 동일하게 처리하는 클래스 입니다.
    /// Command와 Parameter를 가지고 있습니다.
    /// 일반 MenuItem 상속
    /// </summary>
    public sealed class TrayMenuItem : MenuItem
    {
        /// <summary>
        /// Open/Close Menu에 제외 시키는 Exception List
        /// </summary>
        private readonly string _dynamicTextExceptionWithList;
    }
}
