using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Popup의 Parent가 Topmost인 경우, 우측 상단에 위치하는 설정버튼 처럼 Popup을 Topmost 여부를 설정할 수 있다
    /// </summary>
    public class PopupNonTopmost : Popup
    {
        /// <summary>
        /// Defaults to false, so the popup is not topmost unless this is set.
        /// </summary>
        public static DependencyProperty TopmostProperty =
            DependencyProperty.Register("Topmost", typeof(bool), typeof(PopupNonTopmost), new PropertyMetadata());
    }
}
