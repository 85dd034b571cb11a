using System;

namespace Formula.Core.Attributes
{
    /// <summary>
    /// Lower values come first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PriorityBaseAttribute : Attribute
    {
        protected PriorityBaseAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; }
    }
}
