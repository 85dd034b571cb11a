using System;

namespace Formula.Core.Attributes
{
    /// <summary>
    /// The ProgId a browser registers for https. Browsers such as Firefox add a per-install suffix
    /// (FirefoxURL-308046B0AF4A39CB), so a registered id matches when it starts with this one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ProgIdAttribute : Attribute
    {
        public ProgIdAttribute(string progId)
        {
            ProgId = progId;
        }

        public string ProgId { get; }

        public bool CompareWith(string progId)
        {
            return !string.IsNullOrEmpty(progId) && progId.StartsWith(ProgId, StringComparison.OrdinalIgnoreCase);
        }
    }
}
