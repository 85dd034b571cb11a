/*
 * Tags an enum field with the text key that GetKey reads back; only code in this assembly can
 * change Key after construction.
 */
using System;

namespace Formula.Infrastructure.LogD.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EntityBaseAttribute : Attribute
    {
        public EntityBaseAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; internal set; }
    }
}
