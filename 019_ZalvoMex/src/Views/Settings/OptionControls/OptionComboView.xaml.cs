/*
 * A settings row with a title and a combo box. ItemsSource supplies the choices and SelectedItem
 * holds the chosen value as a string. Both are dependency properties, so the row's XAML and the
 * host's bindings share the same values.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    #region Using Directives

    using Bases;
    using System.Windows;
    using ReactiveUI;
    using System.Collections;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using Formula.View.Core;

    #endregion

    /// <summary>
    /// OptionComboView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionComboView : OptionComboViewBase, IComponentConnector
    {
        public OptionComboView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionComboView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(string), typeof(OptionComboView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서UI에 표현될 수 있는 ItemsSource 설정
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(OptionComboView), new UIPropertyMetadata());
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
        /// Typed as string, so only string values can be stored. Choices of any other type must
        /// reach this property as strings.
        /// </summary>
        public string SelectedItem
        {
            get => (string)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Registered with empty UIPropertyMetadata, so it starts null and the combo box offers no
        /// choices until a collection is set.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
