using Formula.Core.Types;
using System;

namespace Formula.Core.Attributes
{
    /// <summary>
    /// Puts a VersionRange on an enum member; a missing end gives a single-version range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VersionRangeAttribute : Attribute
    {
        public VersionRangeAttribute(string beginVersion, string endVersion = null)
        {
            Range = new VersionRange(Version.Parse(beginVersion), endVersion == null ? null : Version.Parse(endVersion));
        }

        public VersionRange Range { get; }
    }
}
