using System.Threading.Tasks;
using ZalvoMex.ViewModels;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Messages;
using ZalvoMex.Models;
using ZalvoMex.Properties;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 다이얼로그를 사용하지 않고, 웹뷰를 직접 제어하는 (모달리스) 컨트롤러 기본 클래스
    /// </summary>
    /// <typeparam name="T">결과 타입</typeparam>
    /// <typeparam name="TParam">파라미터 타입</typeparam>
    /// <typeparam name="TResultMessage">결과 메시지 타입</typeparam>
    public abstract class WebViewControllerBase<T, TParam, TResultMessage>
    {
        /// <summary>
        /// Height of the title bar that is added to the web page height, so the window is 773 + 38
        /// = 811 pixels high.
        /// </summary>
        private const int WebViewTitleBarHeight = 38;
        protected const int WebViewWidth = 450;
        protected const int WebViewHeight = 773;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Completed by the user finishing the page, by Complete or by Cancel; only the first one
        /// sets the result.
        /// </summary>
        private TaskCompletionSource<T> _taskCompletionSource;
        private WebformViewModel _webformViewModel;

        /// <summary>
        /// 웹뷰를 출력하고, 사용자가 웹 페이지 작업을 완료했거나 웹뷰 창을 닫았을 때 종료되는 Task 를 반환
        /// </summary>
        /// <param name="param">파라미터</param>
        /// <returns>진행 결과를 포함하는 Task</returns>
        public abstract Task<T> ShowAsync(TParam param);
        /// <summary>
        /// 수동으로 작업을 종료할 때 사용되는 메서드
        /// </summary>
        /// <param name="resultMsg">작업 결과 메시지</param>
        public abstract void Complete(TResultMessage resultMsg);

        /// <summary>
        /// 작업 종료
        /// </summary>
        public abstract void Cancel();
        /// <summary>
        /// Each subclass logs its own result type when the task ends.
        /// </summary>
        protected abstract void WriteResultLog(T result);
    }
}
