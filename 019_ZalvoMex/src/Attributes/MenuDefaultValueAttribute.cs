/*
 * A sealed attribute for properties that holds one default value.
 */
using System;

namespace ZalvoMex.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MenuDefaultValueAttribute : Attribute
    {
        private readonly object _defaultValue;
    }
}
