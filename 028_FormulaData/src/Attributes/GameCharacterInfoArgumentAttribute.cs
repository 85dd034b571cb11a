/*
 * Field attribute, allowed several times per field, holding one read-only UseCharacterInfo flag
 * that is set by its constructor.
 */
using System;

namespace Formula.Data.Attributes
{

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class GameCharacterInfoArgumentAttribute : Attribute
    {

        public GameCharacterInfoArgumentAttribute(bool useCharacterInfo)
        {
            UseCharacterInfo = useCharacterInfo;
        }

        public bool UseCharacterInfo { get; }
    }
}
