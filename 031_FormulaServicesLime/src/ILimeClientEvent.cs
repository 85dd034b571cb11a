using Formula.Services.Lime.Data;
using System;
using YetiAgentRemote.NetStandard;

namespace Formula.Services.Lime
{
    /// <summary>
    /// Lime 클라이언트에서 발생하는 이벤트 정의
    /// </summary>
    public interface ILimeClientEvent
    {
        /// <summary>
        ///  연결 종료시 발생
        /// </summary>
        event EventHandler<LimeStompConfigEventArgs> Disconnected;

        /// <summary>
        /// 오류 발생시
        /// </summary>
        event EventHandler<ExceptionEventArgs> ErrorReceived;

        /// <summary>
        /// 메세지 수신시
        /// </summary>
        event EventHandler<MessageEventArgs> MessageReceived;
    }
}
