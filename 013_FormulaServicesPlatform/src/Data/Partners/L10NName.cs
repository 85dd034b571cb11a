using Formula.Services.Platform.Converters;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Partners
{
    /// <summary>
    /// L10N 이름의 기본 값이 영어인 이름을 가지고 있는 클래스 입니다.
    /// </summary>
    [JsonConverter(typeof(PartnersL10NToDictionaryConverter))]
    public sealed class L10NName
    {
        /// <summary>
        /// 기본 이름 값 입니다.
        /// </summary>
        public string Default { get; set; }


        /// <summary>
        /// L10N 이름 값 목록 입니다.
        /// </summary>
        public Dictionary<string,string> L10NLanguages { get; set; }
    }
}
