namespace ZalvoMex.Views.Bases
{
    using Formula.Services.Log.Handlers;
    using Formula.View.Core;

    /// <summary>
    /// 페이지의 경우 대부분 리소스 할당과 핸들링 코드만 처리드로 로직이 동일합니다.<br />
    /// 때문에 페이지의 리소스 전담 할당과 핸들링 처리를 담당하는 기반 클래스로 활용됩니다.
    /// </summary>
    public class PurpleUserControlBase<TViewModel> : ReactiveUserControlBase<TViewModel>
        where TViewModel : class
    {
        /// <summary>
        /// Not readonly, so it can be assigned after construction.
        /// </summary>
        private ILogHandler _logHandler;
    }
}
