/*
 * A settings row that pairs a title with a slider. The slider's value is the double dependency
 * property SliderValue, which starts at 0.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    #region Using Directives

    using ZalvoMex.Views.Bases;
    using System.Windows;
    using ReactiveUI;
    using System.Windows.Controls;
    using System.Windows.Markup;
    #endregion

    /// <summary>
    /// OptionSliderView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionSliderView : OptionSliderViewBase, IComponentConnector
    {
        public OptionSliderView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionSliderView), new UIPropertyMetadata());

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty SliderValueProperty =
            DependencyProperty.Register(nameof(SliderValue), typeof(double), typeof(OptionSliderView), new PropertyMetadata(0d));
        #endregion

        /// <summary>
        /// Registered with empty UIPropertyMetadata, so it starts null.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// No coercion is registered, so any double is stored as given, including values outside
        /// whatever range the slider shows.
        /// </summary>
        public double SliderValue
        {
            get => (double)GetValue(SliderValueProperty);
            set => SetValue(SliderValueProperty, value);
        }
    }
}
