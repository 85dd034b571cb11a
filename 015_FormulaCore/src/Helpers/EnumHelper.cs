/*
 * Parses enum names from strings ignoring case and retries with underscores removed, so "DIRECT_X"
 * matches a member named DirectX; the public methods differ only in what they return on failure.
 */
using System.Collections.Generic;
using System;

namespace Formula.Core.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// On failure returns defaultValue, or the zero value default(TEnum) when none is given.
        /// </summary>
        public static TEnum GetEnumOrDefault<TEnum>(string value, TEnum? defaultValue = null) where TEnum : struct
        {
            if (TryParseEnum(value, out TEnum result))
            {
                return result;
            }

            return defaultValue.GetValueOrDefault();
        }

        public static TEnum? GetNullableEnum<TEnum>(string value) where TEnum : struct
        {
            if (TryParseEnum(value, out TEnum result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Unparseable or empty entries are dropped, so the result can be shorter than the input; a
        /// null array yields an empty one.
        /// </summary>
        public static TEnum[] GetEnumArray<TEnum>(string[] values) where TEnum : struct
        {
            var resultEnums = new List<TEnum>();

            if (values != null)
            {
                foreach (var value in values)
                {
                    if (TryParseEnum(value, out TEnum result))
                    {
                        resultEnums.Add(result);
                    }
                }
            }

            return resultEnums.ToArray();
        }

        private static bool TryParseEnum<TEnum>(string value, out TEnum result) where TEnum : struct
        {
            // Enum.TryParse also accepts numeric strings, including values no member defines.
            if (!string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out result))
            {
                return true;
            }

            var valueWithoutUnderbar = value?.Replace("_", string.Empty);
            if (!string.IsNullOrEmpty(valueWithoutUnderbar) && Enum.TryParse(valueWithoutUnderbar, true, out result))
            {
                return true;
            }

            result = default;
            return false;
        }
    }
}
