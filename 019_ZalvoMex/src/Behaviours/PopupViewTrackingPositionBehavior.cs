using System.Windows.Interactivity;
using ZalvoMex.Controls;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// 마우스 스크롤로 PopupView가 보이지 않아 부득이하게 따라다니는 Placement를 구현합니다.
    /// </summary>
    public class PopupViewTrackingPositionBehavior : Behavior<ZalvoMex.Controls.PopupView>
    {
        /// <summary>
        /// Readonly, so the placement target is fixed for the behavior's lifetime.
        /// </summary>
        private readonly FrameworkElement _placementTarget;
    }
}
