using System.Collections.Generic;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole
{
    /// <summary>
    /// 타이틀의 다국어 이름을 정의합니다.
    /// </summary>
    [JsonConverter(typeof(PurpleConsoleL10NToDictionaryConverter))]
    public sealed class L10NName
    {
        /// <summary>
        /// 기본 이름 (English)
        /// </summary>
        public string Default { get; set; }

        /// <summary>
        /// 언어 Code 로 정의된 이름 dictionary
        /// </summary>
        public Dictionary<string, string> L10NLanguages { get; set; }
    }
}
