using System.Windows.Input;
using System;
using System.Windows.Interactivity;
using ZalvoMex.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// 마우스가 Controls에 호버시 툴팁이 열리고 닫히는 효과를 제공합니다.
    /// </summary>
    public class AutoOpenTooltipBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Tooltip을 닫기까지 딜레이 입니다.
        /// </summary>
        private const int TooltipCloseDelay = 150;

        /// <summary>
        /// 자동 Open Tooltip을 활성화 합니다.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(AutoOpenTooltipBehavior), new PropertyMetadata(true));

        /// <summary>
        /// DependencyProperty as the backing store for IsOpen.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(AutoOpenTooltipBehavior), new PropertyMetadata(false));

        /// <summary>
        /// DependencyProperty as the backing store for Tooltip.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty TooltipProperty =
            DependencyProperty.Register("Tooltip", typeof(CustomTooltip), typeof(AutoOpenTooltipBehavior), new PropertyMetadata
            {
                PropertyChangedCallback = (sender, args) =>
                {
                    // The callback is static, so the owning behavior comes from sender. The
                    // property is registered on this type only, so the cast holds.
                    var self = (AutoOpenTooltipBehavior)sender;
                    // The tooltip is assigned straight onto the attached element, so every change
                    // of Tooltip replaces it there. AssociatedObject is null until the behavior is
                    // attached.
                    if (self.AssociatedObject != null)
                        self.AssociatedObject.ToolTip = args.NewValue;
                }
            });

        /// <summary>
        /// DispatcherTimer ticks on the UI thread, so its handler can touch the tooltip without
        /// marshalling.
        /// </summary>
        private DispatcherTimer _timer;

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public CustomTooltip Tooltip
        {
            get => (CustomTooltip)GetValue(TooltipProperty);
            set => SetValue(TooltipProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (Tooltip != null)
                AssociatedObject.ToolTip = Tooltip;
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(TooltipCloseDelay) };
            _timer.Tick += OnCloseDelayElapsed;
            AssociatedObject.MouseEnter += OnMouseEnter;
            AssociatedObject.MouseLeave += OnMouseLeave;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseEnter -= OnMouseEnter;
            AssociatedObject.MouseLeave -= OnMouseLeave;
            _timer.Stop();
            _timer.Tick -= OnCloseDelayElapsed;
            base.OnDetaching();
        }

        /// <summary>
        /// Hovering opens the tooltip at once (when enabled) and cancels a pending close.
        /// </summary>
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            _timer.Stop();
            if (IsEnabled)
                SetOpen(true);
        }

        /// <summary>
        /// Leaving closes the tooltip after TooltipCloseDelay, so moving onto the tooltip can keep it.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e) => _timer.Start();

        private void OnCloseDelayElapsed(object sender, EventArgs e)
        {
            _timer.Stop();
            SetOpen(false);
        }

        private void SetOpen(bool isOpen)
        {
            IsOpen = isOpen;
            if (Tooltip == null)
                return;

            Tooltip.PlacementTarget = AssociatedObject;
            Tooltip.IsOpen = isOpen;
        }
    }
}
