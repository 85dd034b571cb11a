/*
 * Describes where an image resource comes from (Path, Source) and which game, section, subsection
 * and type it belongs to. Equality and hashing use only GamePod, Type, Feature and SubFeature, so
 * two configs with different Path or Source values count as the same key in dictionaries and sets.
 */
using Formula.Data.Game;
using System;

namespace Formula.Data.ImageResource
{
    /// <summary>
    ///     리소스의 환경설정정보
    /// </summary>
    public class ImageResourceConfig : IEquatable<ImageResourceConfig>
    {
        /// <summary>
        /// 경로값 
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 리소스값 
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 게임 POD
        /// </summary>
        public GamePods GamePod { get; set; }

        /// <summary>
        /// 섹션명 
        /// </summary>
        public string Feature { get; set; } = string.Empty;

        /// <summary>
        /// 서브섹션명 
        /// </summary>
        public string SubFeature { get; set; } = string.Empty;

        /// <summary>
        /// 리소스 타입명 (banner, thumbnail etc)
        /// </summary>
        public string Type { get; set; } = string.Empty;

        #region [Equals]

        /// <summary>
        /// Strings are compared with ==, which is ordinal and case-sensitive, so a Type of "Banner"
        /// does not equal "banner". For example, two instances that share pod, type and both
        /// feature names but differ in Path are equal.
        /// </summary>
        public bool Equals(ImageResourceConfig other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return GamePod == other.GamePod && Type == other.Type && Feature == other.Feature && SubFeature == other.SubFeature;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (ReferenceEquals(this, obj)) return true;
            // An exact runtime type check means an instance of a derived class is never equal to a
            // base instance, even if all four key fields match.
            if (obj.GetType() != GetType()) return false;
            return Equals((ImageResourceConfig)obj);
        }

        /// <summary>
        /// The hash is built from the same four fields as Equals, so equal objects always hash
        /// alike. The unchecked block lets the multiply-by-397 steps wrap on overflow instead of
        /// throwing. A null string adds 0; the default empty string still adds its own hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)GamePod;
                hashCode = (hashCode * 397) ^ (Type != null ? Type.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Feature != null ? Feature.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SubFeature != null ? SubFeature.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion [Equals]
    }
}
