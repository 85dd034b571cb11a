using System;

namespace Formula.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class OperatingSystemNameAttribute : Attribute
    {
        public OperatingSystemNameAttribute(string operatingSystemName)
        {
            OperatingSystemName = operatingSystemName;
        }

        public string OperatingSystemName { get; }
    }
}
