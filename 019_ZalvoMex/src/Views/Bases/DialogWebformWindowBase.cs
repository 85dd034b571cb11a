namespace ZalvoMex.Views.Bases
{
    using System.Windows;
    using System.Windows.Media.Animation;
    using ZalvoMex.ViewModels;

    /// <summary>
    /// <see cref="WebformWindowBase{TViewModel}"/> 구현을 편리하게 하기 위한 추상 클래스
    /// 닫기와 최소화 버튼만 표시합니다.
    /// </summary>
    public abstract class DialogWebformWindowBase<TViewModel> : DialogMetroWindowBase<TViewModel>
        where TViewModel : WebformViewModel
    {

        #region Private Fields

        /// <summary>
        /// Title bar height that is kept for laying out the web content below it.
        /// </summary>
        private int _titlebarHeight;
        /// <summary>
        /// Web view that hosts the form page for this dialog.
        /// </summary>
        private GeneralWebView _webViewContainer;
        /// <summary>
        /// Address of the page shown in _webViewContainer.
        /// </summary>
        private string _url;
        /// <summary>
        /// Title shown for the web form window.
        /// </summary>
        private string _title;

        #endregion Private Fields
    }
}
