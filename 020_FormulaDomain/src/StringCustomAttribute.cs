/*
 * Base for attributes that hold one required string, exposed through ICustomAttribute<string>.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public abstract class StringCustomAttribute : Attribute, ICustomAttribute<string>
    {
        protected StringCustomAttribute(string value)
        {
            // Both null and empty throw ArgumentNullException, so Value is never null or empty.
            Value = string.IsNullOrEmpty(value) 
                ? throw new ArgumentNullException(nameof(value)) 
                : value;
        }

        public string Value { get; }
    }
}
