/*
 * A settings row for choosing a path. It loads its XAML and exposes three string dependency
 * properties: a title, the selected path text and the label of its right-hand button. These are
 * meant to be bound from the page that hosts the row.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    using ZalvoMex.Views.Bases;
    using System.Windows;
    using ReactiveUI;
    using Formula.View.Core;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// OptionBrowsingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionBrowsingView : OptionBrowsingViewBase, IComponentConnector
    {
        public OptionBrowsingView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionBrowsingView), new PropertyMetadata(null));

        /// <summary>
        /// 경로 텍스트의 Selected 된 값
        /// </summary>
        public static readonly DependencyProperty SelectedPathProperty =
            DependencyProperty.Register(nameof(SelectedPath), typeof(string), typeof(OptionBrowsingView), new UIPropertyMetadata(""));

        /// <summary>
        /// 우측의 버튼 이름
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register(nameof(ButtonText), typeof(string), typeof(OptionBrowsingView), new UIPropertyMetadata());
        #endregion

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Starts as an empty string, while Title starts as null. A check for null therefore cannot
        /// tell that no path has been set.
        /// </summary>
        public string SelectedPath
        {
            get => (string)GetValue(SelectedPathProperty);
            set => SetValue(SelectedPathProperty, value);
        }

        /// <summary>
        /// Registered with empty UIPropertyMetadata, so the default is null and the button has no
        /// text until a value is set.
        /// </summary>
        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }
    }
}
