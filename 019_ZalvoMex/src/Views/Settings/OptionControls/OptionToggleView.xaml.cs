/*
 * A settings row with a title and a toggle. IsChecked holds the toggle state as a nullable bool,
 * and TitleStyle lets a host supply the style for the title text.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    using System.Windows;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// OptionToggleView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionToggleView : OptionToggleViewBase, IComponentConnector
    {
        public OptionToggleView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionToggleView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(OptionToggleView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control의 적용할 Option Title 스타일 (선택사항, 기본값 : OptionTitleTextBlockStyle)
        /// </summary>
        public static readonly DependencyProperty TitleStyleProperty =
            DependencyProperty.Register(nameof(TitleStyle), typeof(Style), typeof(OptionToggleView), new UIPropertyMetadata(default(Style)));
        #endregion

        /// <summary>
        /// Null until it is set or bound.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// The registered default is null (default(Style)), so this class itself supplies no style
        /// object.
        /// </summary>
        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        /// <summary>
        /// Nullable, so it has three states: true, false and null. It starts null, meaning neither
        /// on nor off until bound or set.
        /// </summary>
        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }
    }
}
