/*
 * Attaches a PublisherType to a field as its incompatible type.
 */
using System;

namespace Formula.Domain
{
    /// <summary>
    /// AllowMultiple lets one field carry several incompatible types, one attribute each.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class IncompatiblePublisherTypeAttribute : Attribute
    {
        public IncompatiblePublisherTypeAttribute(PublisherType incompatibleType)
        {
            IncompatibleType = incompatibleType;
        }

        public PublisherType IncompatibleType { get; }
    }
}
