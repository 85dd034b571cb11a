/*
 * String-valued log properties. Add turns a value into text, using the invariant culture for
 * doubles, ulongs and DateTimes, and treats empty strings and nulls as removals through
 * AddInternal. AddWithJsonString stores a JSON form of a value, and CombineWith merges another set
 * without overwriting existing keys. Every public method returns this for chaining.
 */
using Formula.Core.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Formula.Services.Log.Models
{
    /// <summary>
    /// 로그 props 데이터
    /// </summary>
    /// <seealso cref="System.Collections.Generic.IDictionary{System.String, System.String}" />
    public class StringProps : PropsBase<StringProps, string, string>
    {
        #region Const

        /// <summary>
        /// A null props gives an empty set; otherwise the entries are copied rather than shared.
        /// </summary>
        public StringProps(StringProps props) : base(props?.Values) { }

        public StringProps(IDictionary<string, string> values = null) : base(values) { }

        #endregion

        #region Publics

        public override StringProps Add(IDictionary<string, string> values)
        {
            base.Add(values);
            return this;
        }

        /// <summary>
        /// 로그 Props 추가
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="val">Value</param>
        public StringProps Add(string key, object val)
        {
            switch (val)
            {
                case bool valBool:
                    base.AddInternal(key, valBool.ToStringForLog());
                    break;
                // The invariant culture fixes the decimal point: 1.5 is stored as "1.5" even where
                // the current culture writes "1,5".
                case double valDouble:
                    base.AddInternal(key, valDouble.ToString(CultureInfo.InvariantCulture));
                    break;
                case ulong valUlong:
                    base.AddInternal(key, valUlong.ToString(CultureInfo.InvariantCulture));
                    break;
                case string valString:
                    // An empty string is turned into null, which removes an existing key or adds
                    // nothing.
                    base.AddInternal(key, string.IsNullOrEmpty(valString) ? null : valString);
                    break;
                case DateTime valDateTime:
                    // The "o" round-trip format keeps fractional seconds and the DateTime kind.
                    base.AddInternal(key, valDateTime.ToString("o", CultureInfo.InvariantCulture));
                    break;
                default:
                    // A null val does not match the string case and lands here, where it removes
                    // the key; other types use their own ToString.
                    base.AddInternal(key, val?.ToString());
                    break;
            }
            return this;
        }

        /// <summary>
        /// 로그 Props를 JSON 형식으로 바꿔서 추가
        /// </summary>
        public StringProps AddWithJsonString(string key, object val)
        {
            // Null becomes an empty string, which Add turns into null, so AddWithJsonString(key,
            // null) removes key.
            string convertedVal = (val == null) ? string.Empty : JsonConvert.SerializeObject(val);
            return Add(key, convertedVal);
        }

        /// <summary>
        /// 기존 로그 Props에 다른 로그 Props을 합침
        /// </summary>
        public StringProps CombineWith(StringProps props)
        {
            if (props != null)
            {
                // Goes through the dictionary Add, so keys already present keep their values.
                Add(props.Values);
            }
            return this;
        }

        #endregion
    }
}
