using System;
using Formula.Services.Log.Models;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 로거
    /// </summary>
    public interface ISelfUpdateLogger
    {
        /// <summary>
        /// 페이지 추적 로그
        /// </summary>
        /// <param name="pageName">페이지 이름</param>
        /// <param name="properties">속성</param>
        void LogTrackPage(string pageName, StringProps properties = null);

        /// <summary>
        /// 예외 추적 로그
        /// </summary>
        /// <param name="exception">예외</param>
        /// <param name="properties">속성</param>
        void LogTrackException(Exception exception, StringProps properties = null);

        /// <summary>
        /// 사용자 시스템 로그
        /// </summary>
        /// <param name="message">메시지</param>
        void WriteLog(string message);

        /// <summary>
        /// 사용자 시스템 예외 로그
        /// </summary>
        /// <param name="exception">예외</param>
        /// <param name="message">메시지</param>
        void WriteLog(Exception exception, string message);

        /// <summary>
        /// 서버 로그
        /// </summary>
        /// <param name="message">메시지</param>
        void WriteUpdateLog(string message);

        /// <summary>
        /// 올 예외 로그 기록
        /// </summary>
        /// <param name="exception">예외</param>
        /// <param name="message">메시지</param>
        /// <param name="props">속성</param>
        void WriteAllErrorLog(Exception exception, string message, StringProps props = null);

        /// <summary>
        /// 올 로그 기록
        /// </summary>
        /// <param name="pageName">페이지 이름</param>
        /// <param name="message">메시지</param>
        /// <param name="props">속성</param>
        void WriteAllLog(string pageName, string message, StringProps props = null);
    }
}
