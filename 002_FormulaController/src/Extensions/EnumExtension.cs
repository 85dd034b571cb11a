using System;
using System.Reflection;

namespace Formula.Controller.Extensions
{
    /// <summary>
    /// Reflection helpers that read attributes placed on enum members.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Gets attribute of the enum value
        /// </summary>
        /// <typeparam name="TAttribute">Type of the attribute</typeparam>
        /// <param name="enumVal">The enumeration item</param>
        /// <returns>Attribute instance</returns>
        public static TAttribute GetAttribute<TAttribute>(this Enum enumVal)
            where TAttribute : Attribute
        {
             // A boxed enum can be null when called as a static method.
             if(enumVal == null) 
            {
                throw new ArgumentNullException(nameof(enumVal));
            }
            return (TAttribute)GetAttribute(enumVal, typeof(TAttribute));
        }

        /// <summary>
        /// Gets attribute of the enum value
        /// </summary>
        /// <param name="enumVal">The enumeration item</param>
        /// <param name="attributeType">Type of the attribute</param>
        /// <returns>Attribute instance</returns>
        public static Attribute GetAttribute(this Enum enumVal, Type attributeType)
        {
            if (enumVal == null)
            {
                throw new ArgumentNullException(nameof(enumVal));
            }

            var type = enumVal.GetType();
            var name = Enum.GetName(type, enumVal);
            // Enum.GetName returns null for an undefined value, so GetField throws in that case.
            return type.GetField(name).GetCustomAttribute(attributeType);
        }

        /// <summary>
        /// Get the value if it is defined in the enum, otherwise the default value
        /// </summary>
        public static TEnum GetValueOrDefault<TEnum>(this TEnum value)
            where TEnum : Enum
        {
            // For example, an out-of-range BatteryLevel cast from native code becomes Empty (0).
            return typeof(TEnum).IsEnumDefined(value) ? value : default;
        }
    }
}
