using Formula.Services.Lime.Data;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Lime
{
    /// <summary>
    /// Lime 서버 통신을 위한 인터페이스 정의
    /// </summary>
    public interface ILimeClient : ILimeClientEvent, IDisposable
    {
        /// <summary>
        /// 메세지 주고 받기 실행 여부
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// 연결에 필요한 Lime Stomp 설정 정보
        /// </summary>
        LimeStompConfig Config { get; }

        /// <summary>
        /// Lime 메세지 서버에 연결
        /// </summary>
        /// <param name="config">Lime Stomp 설정 정보</param>
        Task ConnectAsync(LimeStompConfig config);

        /// <summary>
        /// Lime 메세지 서버 연결 종료
        /// </summary>
        Task DisconnectAsync();
    }
}
