using System.Threading.Tasks;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 서비스
    /// </summary>
    public interface ISelfUpdateService
    {
        /// <summary>
        /// 시작
        /// </summary>
        /// <returns>퍼플 서비스 업데이트 서비스</returns>
        Task<IPurpleUpdateService> StartAsync();

        /// <summary>
        /// 중단
        /// </summary>
        Task StopAsync();

        /// <summary>
        /// 퍼플 메이저 업데이트 검사
        /// </summary>
        /// <returns>메이저 업데이트 여부</returns>
        Task<bool> HasMajorUpdateAsync();

        /// <summary>
        /// 퍼플 마이너 업데이트 검사
        /// </summary>
        Task<bool> NeedsUpdateAsync();
    }
}
