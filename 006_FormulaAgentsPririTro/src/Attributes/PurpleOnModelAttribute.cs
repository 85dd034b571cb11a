/*
 * Marks an enum field with the request model type its message payload maps to, which ModelType
 * then returns.
 */
using System;

namespace Formula.Agents.PririTro.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PurpleOnModelAttribute : Attribute
    {
        public PurpleOnModelAttribute(Type type)
        {
            ModelType = type;
        }

        public Type ModelType { get; }
    }
}
