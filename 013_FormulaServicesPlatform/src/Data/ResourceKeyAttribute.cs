/*
 * An attribute that carries a resource key name and defines equality by that Name, so two
 * instances with the same name compare equal.
 */
using System;
using System.Linq;

namespace Formula.Services.Platform.Data
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ResourceKeyAttribute : Attribute
    {
        /// <summary>
        /// A shared instance whose Name is string.Empty; IsDefaultAttribute compares against it.
        /// </summary>
        public static readonly ResourceKeyAttribute Default = new ResourceKeyAttribute();

        public ResourceKeyAttribute()
            : this(string.Empty) { }
        public ResourceKeyAttribute(string name)
        {
            this.Name = name;
        }
        public string Name { get; set; }
        /// <summary>
        /// Reference equality is checked first; otherwise any object that is not a
        /// ResourceKeyAttribute is unequal, and names are compared ordinally with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var other = obj as ResourceKeyAttribute;
            return other != null && other.Name == this.Name;
        }

        /// <summary>
        /// Hashes by Name so the result stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override bool IsDefaultAttribute()
        {
            return Equals(Default);
        }
    }
}
