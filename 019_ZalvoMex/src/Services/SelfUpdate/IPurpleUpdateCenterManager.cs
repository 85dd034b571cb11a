using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 퍼플 업데이트 센터 관리자
    /// </summary>
    public interface IPurpleUpdateCenterManager
    {
        /// <summary>
        /// 업데이트 시작
        /// </summary>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        Task StartUpdateAsync(UpdateRequestType updateRequestType);

        /// <summary>
        /// 업데이트 취소
        /// </summary>
        Task CancelUpdateAsync();
    }
}
