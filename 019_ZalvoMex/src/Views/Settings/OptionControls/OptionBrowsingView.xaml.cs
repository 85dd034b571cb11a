namespace ZalvoMex.Views.Settings.OptionControls
{
    using ZalvoMex.Views.Bases;
    using System.Windows;
    using ReactiveUI;
    using Formula.View.Core;
    using System.Windows.Controls;
    using PurpleStyles.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// OptionBrowsingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionBrowsingView : OptionBrowsingViewBase, IComponentConnector
    {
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
    }
}
