using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// 게임 레이팅 이미지
    /// </summary>
    public partial class GameRatingImageControl : UserControl
    {
    }
}
