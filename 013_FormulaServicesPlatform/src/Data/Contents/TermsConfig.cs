/*
 * Describes one terms entry as an immutable object built from JSON and compared by content. The
 * JSON constructor sets every property once. Equals checks the id arrays element by element, then
 * the type, download URI and checkbox title. GetHashCode mixes the same fields, so equal entries
 * hash alike.
 */
using System;
using System.Linq;
using Formula.Core;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Services.Platform.Data.Contents
{
    public class TermsConfig : IEquatable<TermsConfig>
    {
        [JsonConstructor]
        public TermsConfig(long[] termsIds, TermsType type, string checkboxTitle, string downloadUri)
        {
            this.TermsIds = termsIds;
            this.Type = type;
            // A null title is stored as empty, so equality and hashing treat a null and an empty
            // title the same.
            this.CheckboxTitle = checkboxTitle ?? string.Empty;
            this.DownloadUri = downloadUri;
        }

        /// <summary>
        /// When writing, a null id array is left out of the JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long[] TermsIds { get; }

        /// <summary>
        /// A type name not in TermsType reads as None instead of failing the whole object.
        /// </summary>
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public TermsType Type { get; }

        public string DownloadUri { get; }

        public string CheckboxTitle { get; }

        public bool Equals(TermsConfig other)
        {
            if (other == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Ids are compared by content, so two separate arrays holding {1, 2} are equal.
            if (!TermsConfig.TermsIdsEquals(this.TermsIds, other.TermsIds))
            {
                return false;
            }

            if (this.Type != other.Type)
            {
                return false;
            }

            if (this.DownloadUri != other.DownloadUri)
            {
                return false;
            }

            if (this.CheckboxTitle != other.CheckboxTitle)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((TermsConfig)obj);
        }

        public override int GetHashCode()
        {
            int num = 0;

            if (this.TermsIds != null)
            {
                foreach (long id in this.TermsIds)
                {
                    // Each id is folded in by position, so {1, 2} and {2, 1} usually hash
                    // differently, matching the order-sensitive SequenceEqual.
                    num = unchecked(num * 397 ^ id.GetHashCode());
                }
            }

            num = unchecked((num * 397) ^ (int)this.Type);
            num = unchecked((num * 397) ^ (this.DownloadUri != null ? this.DownloadUri.GetHashCode() : 0));
            num = unchecked((num * 397) ^ (this.CheckboxTitle != null ? this.CheckboxTitle.GetHashCode() : 0));

            return num;
        }

        private static bool TermsIdsEquals(long[] left, long[] right)
        {
            // This covers the case where both arrays are null, which count as equal.
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }

            if (left == null || right == null)
            {
                return false;
            }

            return left.SequenceEqual(right);
        }
    }
}
