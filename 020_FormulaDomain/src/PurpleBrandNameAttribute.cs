/*
 * Defines an attribute that carries a brand display name string; each PresenceId member uses it to
 * label its variant.
 */
using System;

namespace Formula.Domain
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PurpleBrandNameAttribute : Attribute
    {
        #region Constructors

        public PurpleBrandNameAttribute(string name)
        {
            Name = name;
        }

        #endregion

        #region Properties

        public string Name { get; }

        #endregion
    }
}
