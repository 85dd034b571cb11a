using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PreOrder
{
    /// <summary>
    /// 게임에서 선주문을 위해 요청한 멀티 계정 정보를 전달 해서 저장하기 위한 데이타 객체 입니다.
    /// </summary>
    public class PreOrderMultiPlayAccountRequest
    {
        public PreOrderMultiPlayAccountRequest(PreOrderMultiPlayData data)
        {
            // Data is stored as given. A null value serializes as "data": null rather than being
            // rejected.
            this.Data = data;
        }

        /// <summary>
        /// 선주문 데이타 입니다.
        /// </summary>
        [JsonProperty("data")]
        public PreOrderMultiPlayData Data { get; }
    }
}
