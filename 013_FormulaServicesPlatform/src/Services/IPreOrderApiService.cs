using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.PreOrder;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Pre-order membership check for linked accounts.
    /// </summary>
    public interface IPreOrderApiService
    {
        #region Routes

        #region SendMultiPlayAccounts

        /// <summary>
        /// 노아 계정의 SID, RSID, PWID를 전달하여 회원 여부를 알려줍니다.
        /// </summary>
        Task SendMultiPlayAccountsAsync(PreOrderMultiPlayData preOrderMultiPlayData);

        #endregion

        #endregion
    }
}
