using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.PurpleOn;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Sends the linked account IDs to find out whether each is a member.
    /// </summary>
    public interface IPurpleOnApiService
    {
        #region Routes

        #region SendMultiAccounts

        /// <summary>
        /// 노아 계정의 SID, RSID, PWID를 전달하여 회원 여부를 알려줍니다.
        /// </summary>
        Task SendMultiAccountsAsync(MultiPlayAccount accounts);

        #endregion

        #endregion
    }
}
