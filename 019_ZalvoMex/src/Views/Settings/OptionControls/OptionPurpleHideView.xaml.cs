/*
 * A settings row for a shortcut key with a label. It loads its XAML and exposes ShortcutKey and
 * Title as dependency properties, both null until set. Their wrappers read and write through the
 * property system, so bindings and code share the same values.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    #region Using Directives

    using ZalvoMex.PurpleInput;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Formula.Domain;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive;
   
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows.Markup;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// OptionPurpleHideView.xaml에 대한 상호 작용 논리입니다.
    /// </summary>
    public partial class OptionPurpleHideView : OptionPurpleHideViewBase, IComponentConnector
    {
        public OptionPurpleHideView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty ShortcutKeyProperty =
            DependencyProperty.Register(nameof(ShortcutKey), typeof(ShortcutKey), typeof(OptionPurpleHideViewBase), new PropertyMetadata(null));

        /// <summary>
        /// 지정된 단축키(ShortcutKey)를 구분하고 Label에 문구를 표시하기 위한 프로퍼티
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionPurpleHideView), new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// Null until a key is assigned or bound.
        /// </summary>
        public ShortcutKey ShortcutKey
        {
            get => (ShortcutKey)GetValue(ShortcutKeyProperty);
            set => SetValue(ShortcutKeyProperty, value);
        }

        /// <summary>
        /// A plain string that this class never derives from the key, so whoever hosts the row
        /// supplies the label text.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
