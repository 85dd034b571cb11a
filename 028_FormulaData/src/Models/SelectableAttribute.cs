using System;

namespace Formula.Data.Models
{
    /// <summary>
    /// Marks an enum member as one the user may choose.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SelectableAttribute : Attribute
    {
        public SelectableAttribute(bool isSelectable)
        {
            IsSelectable = isSelectable;
        }

        public bool IsSelectable { get; }
    }
}
