using Formula.Core.Types;
using System;

namespace Formula.Core.Attributes
{
    /// <summary>
    /// Puts a VersionRange on an enum member; a missing end is the begin, and an end's missing
    /// parts cover every value, so "6.1" holds the four-part 6.1.7601.0.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VersionRangeAttribute : Attribute
    {
        public VersionRangeAttribute(string beginVersion, string endVersion = null)
        {
            var end = Version.Parse(endVersion ?? beginVersion);
            Range = new VersionRange(Version.Parse(beginVersion), new Version(end.Major, end.Minor, end.Build < 0 ? 65535 : end.Build, end.Revision < 0 ? 65535 : end.Revision));
        }

        public VersionRange Range { get; }
    }
}
