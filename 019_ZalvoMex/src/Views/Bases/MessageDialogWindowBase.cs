/*
 * Adds three string dependency properties to the dialog base: a main message, an additional
 * message and a countdown message. All three start as null. Each wrapper property only calls
 * GetValue or SetValue on its registered property, so XAML bindings, styles and code-behind all
 * read and write the same value through the WPF property system. The confirm and cancel settings
 * come from the inherited dialog base.
 */
namespace ZalvoMex.Views.Bases
{
    using System.Windows;
    using System.Windows.Media.Animation;
    using ZalvoMex.ViewModels.Bases;

    /// <summary>
    /// <see cref="MessageDialogView{TViewModel}"/>를 편집,개조하기 위한 추상클래스
    /// 닫기버튼만 표시합니다.
    /// </summary>
    public class MessageDialogWindowBase<TViewModel> : DialogMetroWindowBase<TViewModel>
        where TViewModel : DialogViewModelBase
    {
        #region Dependency Properties

        /// <summary>
        /// 일반 메시지 형식 Content 입력용 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ContentMessageProperty =
            DependencyProperty.Register(nameof(ContentMessage), typeof(string), typeof(MessageDialogWindowBase<TViewModel>), new PropertyMetadata(default(string)));

        /// <summary>
        /// 추가 메시지 입력용 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty AdditionalMessageProperty =
            DependencyProperty.Register(nameof(AdditionalMessage), typeof(string), typeof(MessageDialogWindowBase<TViewModel>), new PropertyMetadata(default(string)));

        /// <summary>
        /// 카운트다운 메시지 입력용 DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CountdownMessageProperty =
            DependencyProperty.Register(nameof(CountdownMessage), typeof(string), typeof(MessageDialogWindowBase<TViewModel>), new PropertyMetadata(default(string)));
        
        #endregion Dependency Properties

        /// <summary>
        /// Null until it is set or bound, because the registered default is default(string).
        /// </summary>
        public string ContentMessage
        {
            get => (string)GetValue(ContentMessageProperty);
            set => SetValue(ContentMessageProperty, value);
        }

        /// <summary>
        /// No coercion or change callback is registered, so any string, including null or empty, is
        /// stored as given.
        /// </summary>
        public string AdditionalMessage
        {
            get => (string)GetValue(AdditionalMessageProperty);
            set => SetValue(AdditionalMessageProperty, value);
        }

        /// <summary>
        /// Only stores the text it is given. Nothing in this class changes it over time, so
        /// whatever runs a countdown must set a new string on each step.
        /// </summary>
        public string CountdownMessage
        {
            get => (string)GetValue(CountdownMessageProperty);
            set => SetValue(CountdownMessageProperty, value);
        }
    }
}
