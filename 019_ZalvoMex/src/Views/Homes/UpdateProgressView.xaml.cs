/*
 * Code-behind for an update progress view. The constructor loads the XAML, and the class registers
 * four dependency properties: a progress value starting at 0, a flag for the expanded display
 * starting false, and two timing values defaulting to 3 and 5. Each wrapper property reads and
 * writes its registered property, so XAML bindings and code share one value.
 */
namespace ZalvoMex.Views.Homes
{
    using System.Windows;
    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;

    /// <summary>
    /// UpdateProgressView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UpdateProgressView : UpdateProgressViewBase
    {
        public UpdateProgressView()
        {
            InitializeComponent();
        }

        #region Dependency Property

        /// <summary>
        /// No coercion is registered, so a range such as 0 to 100 is not enforced here and any
        /// double is stored as given.
        /// </summary>
        public static readonly DependencyProperty ProgressValueProperty =
                DependencyProperty.Register(
                    nameof(ProgressValue), typeof(double), typeof(UpdateProgressView),
                    new PropertyMetadata(0d));

        /// <summary>
        /// Starts false, so the expanded display is off until a binding or setter turns it on.
        /// </summary>
        public static readonly DependencyProperty ShowExpandedProgressProperty =
                DependencyProperty.Register(
                    nameof(ShowExpandedProgress), typeof(bool), typeof(UpdateProgressView),
                    new PropertyMetadata(false));

        /// <summary>
        /// Defaults to 3. The UIPropertyMetadata carries no change or coerce callback, so any
        /// double, zero or negative included, is stored unchanged.
        /// </summary>
        public static readonly DependencyProperty ExpandDelayProperty =
                DependencyProperty.Register(
                    nameof(ExpandDelay), typeof(double), typeof(UpdateProgressView),
                    new UIPropertyMetadata(3d));

        /// <summary>
        /// Defaults to 5 and, like ExpandDelay, has no coercion.
        /// </summary>
        public static readonly DependencyProperty AutoExpandedTimeProperty =
                            DependencyProperty.Register(
                                nameof(AutoExpandedTime), typeof(double), typeof(UpdateProgressView),
                                new UIPropertyMetadata(5d));
        #endregion Dependency Properties

        #region Fields

        private bool _isAutoExpanded;
        private bool _isExpanded;

        #endregion Fields

        public double ProgressValue
        {
            get => (double)GetValue(ProgressValueProperty);
            set => SetValue(ProgressValueProperty, value);
        }

        public bool ShowExpandedProgress
        {
            get => (bool)GetValue(ShowExpandedProgressProperty);
            set => SetValue(ShowExpandedProgressProperty, value);
        }

        public double ExpandDelay
        {
            get => (double)GetValue(ExpandDelayProperty);
            set => SetValue(ExpandDelayProperty, value);
        }

        public double AutoExpandedTime
        {
            get => (double)GetValue(AutoExpandedTimeProperty);
            set => SetValue(AutoExpandedTimeProperty, value);
        }
    }
}
