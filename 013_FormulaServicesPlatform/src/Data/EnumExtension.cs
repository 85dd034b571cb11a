/*
 * Maps strings to enum values by DescriptionAttribute, by field name or by a custom attribute's
 * value. It also maps a country code to a service region and reads an enum value's description.
 */
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Formula.Services.Platform.Data
{
    public static class EnumExtension
    {
        /// <summary>
        ///     Enum 의 문자열 기준으로 해당 Enum Field Value를 반환함. (혹은 Enum Field Attribute 기준)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description"></param>
        /// <returns></returns>
        public static T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);

            // Only enum types are accepted; any other T throws before the field scan starts.
            if (!type.IsEnum) throw new InvalidOperationException();

            foreach (var field in type.GetFields())
                if (Attribute.GetCustomAttribute(field,
                        typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    // A field that has a DescriptionAttribute matches only by that text, never by
                    // its name, and the match is exact and case-sensitive. Example: a field Foo
                    // marked [Description("bar")] matches "bar" but not "Foo".
                    if (attribute.Description == description) return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }

            // When nothing matches, the method throws instead of returning a default.
            throw new ArgumentException("Enum not found: " + description);
        }

        public static ServiceRegionType GetValueFromCountryCode(string? countryCode)
        {
            // -1 cast to ServiceRegionType is returned for empty input, for a null region list and
            // when no region is chosen.
            if (string.IsNullOrEmpty(countryCode)) return (ServiceRegionType)(-1);

            var serviceRegions = ServiceRegions.GetAll(countryCode);
            if (serviceRegions == null) return (ServiceRegionType)(-1);

            var serviceRegionCount = serviceRegions.Count();
            // A single region is taken as is, even if it belongs to CompanyCode.Lamp. With
            // several, the first non-Lamp one wins, and an empty list also ends at -1.
            if (serviceRegionCount == 1) return serviceRegions.First().RegionType;

            return serviceRegions.FirstOrDefault(x => x.CompanyCode != CompanyCode.Lamp)?.RegionType ??
                   (ServiceRegionType)(-1);
        }

        public static TReturn GetEnumFromCustomAttribute<TReturn, TAttribute>(string value, TReturn defaultReturnValue = default)
            where TReturn : Enum
            where TAttribute : ICustomAttribute<string>
        {
            // An empty string returns the default here without any search, which differs from the
            // general overload.
            if (!string.IsNullOrEmpty(value))
                return GetEnumFromCustomAttribute<TReturn, string, TAttribute>(value, defaultReturnValue);

            return defaultReturnValue;
        }

        public static TReturn GetEnumFromCustomAttribute<TReturn, TValue, TAttribute>(TValue? value, TReturn defaultReturnValue = default)
            where TReturn : Enum
            where TValue : class
            where TAttribute : ICustomAttribute<TValue>
        {
            if (value == null) return defaultReturnValue;

            var valueString = value.ToString();

            // Each attribute's Value and the input are compared as strings with
            // EqualsOrdinalIgnoreCase. The first field that GetFields yields with a matching
            // attribute wins.
            foreach (var field in typeof(TReturn).GetFields())
                if (Attribute.GetCustomAttributes(field, typeof(TAttribute))
                        .OfType<TAttribute>().Any(x => x.Value.ToString().EqualsOrdinalIgnoreCase(valueString)))
                    return (TReturn)field.GetValue(null);

            return defaultReturnValue;
        }

        public static string GetDescription(this Enum enumValue)
        {
            if (enumValue == null) throw new ArgumentNullException(nameof(enumValue));

            // The name is fully qualified because this class is also named EnumExtension, so an
            // unqualified call would bind to this class.
            var attribute = Formula.Core.Extensions.EnumExtension.GetAttribute<DescriptionAttribute>(enumValue);

            // When there is no DescriptionAttribute, the result is an empty string, not the field
            // name.
            return attribute == null ? string.Empty : attribute.Description;
        }
    }

}
