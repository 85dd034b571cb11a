using ZalvoMex.Models;
using ZalvoMex.Services.Dialog;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace ZalvoMex.Services.Dialog
{
    /// <summary>
    /// 다이얼로그 메시지 서비스 인터페이스
    /// </summary>
    public interface IDialogMessageService
    {
        /// <summary>
        /// Alert 메시지 출력
        /// </summary>
        /// <param name="message">출력 메시지</param>
        /// <returns></returns>
        Task<bool?> ShowAlertMessageAsync(string message);

        /// <summary>
        /// Alert 메시지 출력
        /// </summary>
        /// <param name="message">출력 메시지</param>
        void ShowAlertMessage(string message);

        /// <summary>
        /// 다이얼로그 메시지 출력
        /// </summary>
        /// <param name="message"> 메시지 </param>
        /// <param name="positiveButtonText"> OK 버튼 상단 문구 </param>
        /// <param name="negativeButtonText">Cancel 버튼 상단 문구</param>
        /// <param name="additionalMessage">빨간색 추가 메시지</param>
        /// <param name="showErrorReport">결과 공유하기 체크칸 노출 여부 </param>
        /// <param name="showCloseButton">닫기 버튼 노출 여부 </param>
        /// <param name="showOutLinkIcon">버튼의 외부 링크 아이콘 노출 여부</param>
        /// <param name="dialogCountdown">다이얼로그 종료 시 타이머</param>
        /// <param name="dialogCheckBox">다이얼로그 체크박스</param>
        /// <param name="className">호출부 클래스명</param>
        /// <param name="methodName">호출부 메서드명</param>
        Task<bool?> ShowDialogMessageAsync(
            string message, 
            string positiveButtonText, 
            string negativeButtonText = null, 
            string additionalMessage = null, 
            bool showErrorReport = false, 
            bool showCloseButton = true, 
            bool showOutLinkIcon = false, 
            DialogCountdown dialogCountdown = null, 
            DialogCheckBox dialogCheckBox = null, 
            [CallerFilePath] string className = "",
            [CallerMemberName] string methodName = "");

        /// <summary>
        /// 다이얼로그 메시지 출력(비동기처리)
        /// </summary>
        /// <param name="message"> 메시지 </param>
        /// <param name="positiveButtonText"> OK 버튼 상단 문구 </param>
        /// <param name="negativeButtonText">Cancel 버튼 상단 문구</param>
        /// <param name="additionalMessage">빨간색 추가 메시지</param>
        /// <param name="showErrorReport">결과 공유하기 체크칸 노출 여부 </param>
        /// <param name="showCloseButton">닫기 버튼 노출 여부 </param>
        /// <param name="showOutLinkIcon">버튼의 외부 링크 아이콘 노출 여부</param>
        /// <param name="dialogCountdown">다이얼로그 종료 시 타이머</param>
        /// <param name="dialogCheckBox">다이얼로그 체크박스</param>
        /// <param name="className">호출부 클래스명</param>
        /// <param name="methodName">호출부 메서드명</param>
        void ShowDialogMessage(
            string message, 
            string positiveButtonText, 
            string negativeButtonText = null, 
            string additionalMessage = null, 
            bool showErrorReport = false,
            bool showCloseButton = true, 
            bool showOutLinkIcon = false, 
            DialogCountdown dialogCountdown = null,
            DialogCheckBox dialogCheckBox = null,
            Action<bool?> complete = null, 
            [CallerFilePath] string className = "", 
            [CallerMemberName] string methodName = "");

        /// <summary>
        /// 외부 링크 문구가 노출되는 다이얼로그 메시지 출력
        /// </summary>
        /// <param name="message">메시지</param>
        /// <param name="positiveButtonText">OK 버튼 상단 문구 </param>
        /// <param name="outLinkText">외부 링크 버튼 상단 문구 </param>
        /// <param name="outLinkUri">외부 링크 URI</param>
        /// <param name="negativeButtonText">Cancel 버튼 상단 문구</param>
        Task<bool?> ShowOutLinkDialogMessageAsync(string message, string positiveButtonText, string outLinkText, string outLinkUri, string negativeButtonText = null, Action<bool?> complete = null);
    }
}
