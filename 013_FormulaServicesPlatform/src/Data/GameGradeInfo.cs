/*
 * Holds a grade record (key, count, remaining time, effective window and status) and renders it as
 * labelled text.
 */
using System.Text;
using Formula.Core.Extensions;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public sealed class GameGradeInfo
    {
        [JsonProperty("grade_key")]
        public string GradeKey { get; set; }

        /// <summary>
        /// Count and RemainTimeSec stay strings, so callers must parse them. EffectiveFrom and
        /// EffectiveTo are also raw strings in the format noted on each.
        /// </summary>
        [JsonProperty("count")]
        public string Count { get; set; }

        /// <summary>
        ///     남은 실행시간 (초)
        /// </summary>
        [JsonProperty("remain_time_sec")]
        public string RemainTimeSec { get; set; }

        /// <summary>
        ///     유효 시작일 ( yyyyMMddHHmmss)
        /// </summary>
        [JsonProperty("effective_from")]
        public string? EffectiveFrom { get; set; }

        /// <summary>
        ///     유효 종료일 ( yyyyMMddHHmmss)
        /// </summary>
        [JsonProperty("effective_to")]
        public string? EffectiveTo { get; set; }

        [JsonProperty("grade_status")]
        public GameGradeStatus GradeStatus { get; set; }

        /// <summary>
        /// Each field is appended with a bracketed label through AppendBackWhiteSpace. A null
        /// string leaves its label with no value, and GradeStatus prints through the enum's
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            var stlMessage = new StringBuilder()
                .AppendBackWhiteSpace("[GradeKey]: " + GradeKey)
                .AppendBackWhiteSpace("[Count]: " + Count)
                .AppendBackWhiteSpace("[RemainTimeSec]: " + RemainTimeSec)
                .AppendBackWhiteSpace("[EffectiveFrom]: " + EffectiveFrom)
                .AppendBackWhiteSpace("[EffectiveTo]: " + EffectiveTo)
                .AppendBackWhiteSpace($"[{nameof(GradeStatus)}]: {GradeStatus}");

            return stlMessage.ToString();
        }
    }
}
