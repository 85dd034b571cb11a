namespace ZalvoMex.Views.Bases
{
    using ZalvoMex.Common;
    using ZalvoMex.ViewModels.Bases;
    using ZalvoMex.Views;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;


    /// <summary>
    /// 다이얼로그 메시지임을 강조하기 위해, Title에 해당 정보를 표시합니다(ex. 정보, 확인, 경고, 오류)
    /// 배경이 DimmedBrush색으로 강조 되며, 버튼 및 클릭이 핸들링 됩니다.
    /// </summary>
    public abstract class DialogMetroWindowBase<TViewModel> : PurpleShellWindowBase<TViewModel>
        where TViewModel : DialogViewModelBase
    {
        #region Attached Properties

        /// <summary>
        /// cancel 버튼 영역 표시 여부를 설정합니다.
        /// </summary>
        public static readonly DependencyProperty ShowCancelButtonProperty =
            DependencyProperty.Register(nameof(ShowCancelButton), typeof(bool), typeof(DialogMetroWindowBase<TViewModel>), new PropertyMetadata(true));


        /// <summary>
        /// 확인 버튼에 들어갈 문자열을 설정합니다.
        /// </summary>
        public static readonly DependencyProperty ConfirmContentProperty =
            DependencyProperty.Register(nameof(ConfirmContent), typeof(string), typeof(DialogMetroWindowBase<TViewModel>), new PropertyMetadata(LocalizationEx.GetUiString("Confirm", LocExtension.CurrentPurpleLanguage)));


        /// <summary>
        /// 취소 버튼에 들어갈 문자열을 설정합니다.
        /// </summary>
        public static readonly DependencyProperty CancelContentProperty =
            DependencyProperty.Register(nameof(CancelContent), typeof(string), typeof(DialogMetroWindowBase<TViewModel>), new PropertyMetadata(LocalizationEx.GetUiString("Cancel", LocExtension.CurrentPurpleLanguage)));

        #endregion Attached Properties

        /// <summary>
        /// The args are CancelEventArgs, so a subscriber can set Cancel to stop the confirm action.
        /// </summary>
        private EventHandler<CancelEventArgs> _confirmRequested;
        /// <summary>
        /// Cancel counterpart of _confirmRequested; a subscriber can also veto cancellation here.
        /// </summary>
        private EventHandler<CancelEventArgs> _cancelRequested;

        public bool ShowCancelButton
        {
            get => (bool)GetValue(ShowCancelButtonProperty);
            set => SetValue(ShowCancelButtonProperty, value);
        }

        public string ConfirmContent
        {
            get => (string)GetValue(ConfirmContentProperty);
            set => SetValue(ConfirmContentProperty, value);
        }

        public string CancelContent
        {
            get => (string)GetValue(CancelContentProperty);
            set => SetValue(CancelContentProperty, value);
        }
    }
}
