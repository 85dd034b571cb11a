/*
 * Newtonsoft.Json maps a game subscription query response onto these classes: a total count plus a
 * list of entries, with every field held as a string under its JSON name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>게임 정기 결제 조회 결과 입니다.</summary>
    public class GameSubscriptionResult
    {
        /// <summary> 총 개수 </summary>
        [ JsonProperty(PropertyName = "total_count") ]
        public string TotalCount { get; set; }
        /// <summary> 게임 정기 결제 결과 목록 </summary>
        [ JsonProperty(PropertyName = "values") ]
        public List< GameSubscriptionResultValue > Values { get; } = new List< GameSubscriptionResultValue >();
    }

    /// <summary>게임 정기 결제 결과 목록 정보 입니다.</summary>
    public class GameSubscriptionResultValue
    {
        /// <summary>
        /// Each entry field is declared as string, so dates, flags and durations keep their raw
        /// JSON text and any parsing must happen in the code that reads them.
        /// </summary>
        [ JsonProperty("distribution_no") ] public string DistributionNo { get; set; }
        [ JsonProperty("end_date") ] public string EndDate { get; set; }
        [ JsonProperty("estimated_end_date") ] public string EstimatedEndDate { get; set; }
        /// <summary>
        /// IsGifted and IsRefundable are flags held as text, so checking them is a string
        /// comparison, not a bool test.
        /// </summary>
        [ JsonProperty("is_gifted") ] public string IsGifted { get; set; }
        [ JsonProperty("is_refundable") ] public string IsRefundable { get; set; }
        [ JsonProperty("last_charge_end_date") ] public string LastChargeEndDate { get; set; }
        /// <summary>
        /// LeftDuration, LeftTime and RemainTime are plain strings with no unit or format fixed by
        /// this class.
        /// </summary>
        [ JsonProperty("left_duration") ] public string LeftDuration { get; set; }
        [ JsonProperty("left_time") ] public string LeftTime { get; set; }
        [ JsonProperty("priority") ] public string Priority { get; set; }
        [ JsonProperty("remain_time") ] public string RemainTime { get; set; }
        [ JsonProperty("resume_date") ] public string ResumeDate { get; set; }
        [ JsonProperty("start_date") ] public string StartDate { get; set; }
        [ JsonProperty("state") ] public string State { get; set; }
        [ JsonProperty("suspend_date") ] public string SuspendDate { get; set; }
        [ JsonProperty("value_id") ] public string ValueId { get; set; }
        [ JsonProperty("value_type") ] public string ValueType { get; set; }
    }
}
