using System;

namespace Formula.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PublisherNameAttribute : Attribute
    {
        public PublisherNameAttribute(string name)
        {
            // Null becomes empty, so the name is never null.
            Name = name ?? string.Empty;
        }

        public string Name { get; }
    }
}
