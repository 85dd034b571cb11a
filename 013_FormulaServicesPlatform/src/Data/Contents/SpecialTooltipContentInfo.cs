namespace Formula.Services.Platform.Data.Contents
{
    using Formula.Data.Menu;
    using Formula.Services.Platform.Converters;
    using Newtonsoft.Json;

    /// <summary>
    /// Special Tooltip Content Info.
    /// </summary>
    public class SpecialTooltipContentInfo
    {
        /// <summary>
        /// 협의된 국가 코드. null 허용, 없으면 default
        /// </summary>
        [JsonProperty("country")]
        public string[] Country { get; set; }

        /// <summary>
        /// 속성
        /// </summary>
        [JsonProperty("properties")]
        public SpecialTooltipItem Property { get; set; }

        /// <summary>
        /// 툴팁에 표시될 텍스트
        /// </summary>
        [JsonProperty("tooltipText")]
        public string ToolTipText { get; set; }
    }

    /// <summary>
    /// Tooltip properties. Value-type flags keep their defaults (false, 0, DateTime.MinValue) when
    /// the JSON omits them or sends null.
    /// </summary>
    public sealed class SpecialTooltipItem : System.IEquatable<SpecialTooltipItem>
    {
        /// <summary>
        /// 위치 표시
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Show { get; set; }

        /// <summary>
        /// 올린 날짜
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime Version { get; set; }

        /// <summary>
        /// Gets or sets 어떤 빌드버전까지 overlap 때릴 것인가.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int Publish { get; set; }

        /// <summary>
        /// 툴팁에 표시할 텍스트
        /// </summary>
        public string TooltipText { get; set; }

        /// <summary>
        /// 위치
        /// </summary>
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public SpecialTooltipLocation Location { get; set; }

        /// <summary>
        /// 링크
        /// </summary>
        public string OpenUri { get; set; }

        /// <summary>
        /// 브라우저 타입
        /// </summary>
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public LinkType LinkType { get; set; }

        /// <summary>
        /// 로그인 시드 설정 여부
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsSetSSO { get; set; }

        /// <inheritdoc />
        public bool Equals(SpecialTooltipItem other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality looks only at Version, Publish and TooltipText. Show, Location, OpenUri,
            // LinkType and IsSetSSO are ignored, so two items differing only in those fields
            // compare equal.
            return Version.Equals(other.Version) && Publish == other.Publish && string.Equals(TooltipText, other.TooltipText, System.StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type check keeps Equals symmetric. The class is sealed, so a subclass can
            // never match anyway.
            return obj.GetType() == GetType() && Equals((SpecialTooltipItem)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same three fields as Equals, which keeps equal items in the same hash
                // bucket. The 397 multiply wraps silently inside unchecked.
                var hashCode = Version.GetHashCode();
                hashCode = (hashCode * 397) ^ Publish;
                hashCode = (hashCode * 397) ^ (TooltipText != null ? System.StringComparer.Ordinal.GetHashCode(TooltipText) : 0);
                return hashCode;
            }
        }
    }
}
