using Newtonsoft.Json;

namespace Formula.Data.Game
{
    /// <summary>
    /// 게임 결제정보를 담는 데이터 타입
    /// </summary>
    public class Billing
    {
        /// <summary>
        /// 게임 결제타입
        /// </summary>
        public GamePurchaseType GamePurchaseType { get; set; }

        /// <summary>
        /// 인터넷카페 결제 가능여부
        /// </summary>
        public bool SupportsInternetCafeCharge { get; set; }
    }
}
