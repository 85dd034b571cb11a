using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    /// <summary>
    /// Banner entry compared by value. All six properties take part in both Equals and GetHashCode.
    /// </summary>
    public class TopBannerItem : IEquatable<TopBannerItem>
    {
        /// <summary>
        /// 표시 여부
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool Show { get; set; }

        /// <summary>
        /// 이미지 파일 주소
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// URI
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// 아웃 브라우저 링크 운영 정보
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsOutlink { get; set; }

        /// <summary>
        /// 로그인 시드 설정 여부
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool IsSetSSO { get; set; }

        /// <summary>
        /// background color HTML Color Codes (https://www.w3schools.com/Colors/colors_hexadecimal.asp)
        /// </summary>
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(TopBannerItem other)
        {
            // Null never equals; the same reference short-circuits; otherwise every field must
            // match, with strings compared by ordinal ==.
            return other != null &&
                   (ReferenceEquals(this, other) ||
                   (Show == other.Show &&
                    Image == other.Image &&
                    Uri == other.Uri &&
                    IsOutlink == other.IsOutlink &&
                    IsSetSSO == other.IsSetSSO &&
                    BackgroundColor == other.BackgroundColor));
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The "as" cast accepts subclasses, so a derived banner can equal a base one when its
            // fields match.
            return Equals(obj as TopBannerItem);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Must combine exactly the fields Equals compares. Overflow wraps, since the project
            // default is unchecked arithmetic.
            return (((((Show.GetHashCode() * 397 ^
                    (Image?.GetHashCode() ?? 0)) * 397 ^
                    (Uri?.GetHashCode() ?? 0)) * 397 ^
                    IsOutlink.GetHashCode()) * 397 ^
                    IsSetSSO.GetHashCode()) * 397 ^
                    (BackgroundColor?.GetHashCode() ?? 0));
        }
    }
}
