/*
 * Single-use field attribute storing one identifier string as given; a null argument stays null
 * and is not turned into an empty string.
 */
using System;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GameIdentifierAttribute : Attribute
    {
        public GameIdentifierAttribute(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }
    }
}
