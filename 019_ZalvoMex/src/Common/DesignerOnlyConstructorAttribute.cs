using System;

namespace ZalvoMex.Common
{
    /// <summary>
    /// Marks a constructor that exists for the XAML designer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class DesignerOnlyConstructorAttribute : Attribute
    {
    }
}
