using System.Threading.Tasks;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 서버 이전 셀프 업데이트 서비스
    /// </summary>
    public interface ISwitchSelfUpdateService
    {
        /// <summary>
        /// 시작
        /// </summary>
        Task StartAsync();
    }
}
