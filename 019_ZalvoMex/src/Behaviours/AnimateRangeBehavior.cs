using System.Windows.Interactivity;
using MahApps.Metro.Controls;
using ReactiveUI;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// range에 변화에 애니메이션 효과를 부여 합니다.
    /// </summary>
    public partial class AnimateRangeBehavior : Behavior<RangeBase>
    {
        /// <summary>
        /// DependencyProperty as the backing store for Duration.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.Register(nameof(Duration), typeof(double), typeof(AnimateRangeBehavior), new PropertyMetadata(DefaultDuration));

        /// <summary>
        /// DependencyProperty as the backing store for LeastBand.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty LeastBandProperty =
            DependencyProperty.Register(nameof(LeastBand), typeof(double), typeof(AnimateRangeBehavior), new PropertyMetadata(0d));

        /// <summary>
        /// 애니메이션 효과의 재생 시간
        /// </summary>
        public const double DefaultDuration = 0.2;

        /// <summary>
        /// Starts false. Duration defaults to DefaultDuration (0.2) and LeastBand defaults to 0, so
        /// a behavior with no bindings uses these values.
        /// </summary>
        private bool _isAnimating = false;

        public double Duration
        {
            get => (double)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        public double LeastBand
        {
            get => (double)GetValue(LeastBandProperty);
            set => SetValue(LeastBandProperty, value);
        }
    }
}
