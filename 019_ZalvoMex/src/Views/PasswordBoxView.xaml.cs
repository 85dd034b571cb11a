/*
 * Code-behind for a password entry view. It loads its XAML, registers a digit count that defaults
 * to 4, and registers two bubbling routed events, one for errors and one for activation.
 */
namespace ZalvoMex.Views
{
    #region Using Directives

    using PurpleStyles.Controls;
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// PasswordBoxView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PasswordBoxView : PasswordBoxViewBase
    {
        public PasswordBoxView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to 4 and has no validation callback, so a zero or negative count is stored as
        /// given.
        /// </summary>
        public static readonly DependencyProperty DigitCountProperty =
            DependencyProperty.Register(nameof(DigitCount), typeof(int), typeof(PasswordBoxView), new PropertyMetadata(4));

        /// <summary>
        /// Uses a bubbling strategy, so an ancestor element can handle it. Handlers must match the
        /// PackIconEventHandler signature.
        /// </summary>
        public static readonly RoutedEvent PasswordBoxErrorEvent =
            EventManager.RegisterRoutedEvent("PasswordBoxError", RoutingStrategy.Bubble, typeof(PackIconEventHandler), typeof(PasswordBoxView));
        
        /// <summary>
        /// Also bubbles and uses the same handler type as the error event.
        /// </summary>
        public static readonly RoutedEvent PasswordBoxActivatedEvent =
            EventManager.RegisterRoutedEvent("PasswordBoxActivated", RoutingStrategy.Bubble, typeof(PackIconEventHandler), typeof(PasswordBoxView));

        private EventHandler<string> _passwordEntered;

        public int DigitCount
        {
            get => (int)GetValue(DigitCountProperty);
            set => SetValue(DigitCountProperty, value);
        }
    }
}
