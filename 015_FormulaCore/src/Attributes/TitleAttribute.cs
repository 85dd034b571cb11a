using System;

namespace Formula.Core.Attributes
{
    /// <summary>
    /// Display title of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
