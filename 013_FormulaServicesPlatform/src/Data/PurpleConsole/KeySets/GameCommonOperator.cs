// ReSharper disable StringLiteralTypo
namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Formula.Services.Platform.Converters;
    using Newtonsoft.Json;

    /// <summary>
    /// Game Common Operator
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.L10NItem" />
    public class GameCommonOperator
    {
        /// <summary>
        /// 런처 전체 보기 목록에 사용하는 이미지 주소
        /// </summary>
        /// <value>
        /// A URI.
        /// </value>
        [JsonProperty("allGameImage")]
        [JsonConverter(typeof(AddUriParameterConverter), "?format=webp")]
        public string AllGameImage { get; set; }

        /// <summary>
        /// Gets or sets the game card image.
        /// </summary>
        /// <value>
        /// The game card image.
        /// </value>
        [JsonProperty("gameCardImage")]
        public string GameCardImage { get; set; }

        /// <summary>
        /// 비율에 맞는 이미지 파일 경로
        /// </summary>
        /// <value>
        /// The game menu image.
        /// </value>
        [JsonProperty("gameMenuImage")]
        public string GameMenuImage { get; set; }

        /// <summary>
        /// Gets or sets the ICO icon image.
        /// </summary>
        /// <value>
        /// The ICO icon image.
        /// </value>
        [JsonProperty("icoGameImage")]
        public string IcoGameImage { get; set; }

        /// <summary>
        /// 설치화면 이미지 주소
        /// </summary>
        [JsonProperty("installGameImage")]
        public string InstallGameImage { get; set; }

        /// <summary>
        /// 20x20 사이즈 이미지 
        /// </summary>
        /// <value>
        /// The multi game image.
        /// </value>
        [JsonProperty("multiGameImage")]
        public string MultiGameImage { get; set; }

        /// <summary>
        /// Noti 아이콘 사용 이미지 
        /// </summary>
        [JsonProperty("notiGameImage")]
        public string NotiGameImage { get; set; }
    }
}
