using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.Enum"/>
    /// </summary>
    public static class EnumExtension
    {
        public static TAttribute GetAttribute<TAttribute>(this Enum enumVal)
            where TAttribute : Attribute
        {
            if (enumVal == null)
            {
                throw new ArgumentNullException(nameof(enumVal));
            }

            // Throws InvalidCastException if the found attribute is not TAttribute; returns null
            // if none.
            return (TAttribute)enumVal.GetAttribute(typeof(TAttribute));
        }

        public static Attribute GetAttribute(this Enum enumVal, Type attributeType)
        {
            if (enumVal == null)
            {
                throw new ArgumentNullException(nameof(enumVal));
            }

            var type = enumVal.GetType();
            var name = Enum.GetName(type, enumVal);
            // An undefined or combined flags value gives a null name and GetField throws.
            var memberInfo = type.GetField(name);
            return memberInfo.GetCustomAttribute(attributeType);
        }

        public static TEnum GetValueOrDefault<TEnum>(this TEnum value) where TEnum : Enum
        {
            // Values not defined in the enum, such as combined flags, fall back to default.
            return !typeof(TEnum).IsEnumDefined(value) ? default(TEnum) : value;
        }

        public static IEnumerable<T> GetAttributes<T>(this Enum enumValue) where T : Attribute
        {
            // A null enum gives an empty result instead of throwing.
            var memberInfo = enumValue?.GetType().GetMember(enumValue.ToString());
            if (memberInfo == null || memberInfo.Length == 0)
            {
                return Enumerable.Empty<T>();
            }

            return memberInfo[0].GetCustomAttributes(typeof(T)).OfType<T>();
        }

        public static IEnumerable<T> GetAttributesOrEmpty<T>(this Enum enumValue) where T : Attribute
        {
            try
            {
                return enumValue.GetAttributes<T>();
            }
            catch (Exception)
            {
                return Enumerable.Empty<T>();
            }
        }
    }
}
