/*
 * String-keyed int log properties built on PropsBase; both Add overloads return this, so calls can
 * be chained.
 */
using System.Collections.Generic;

namespace Formula.Services.Log.Models
{
    public class NumberProps : PropsBase<NumberProps, string, int>
    {
        public NumberProps(IDictionary<string, int> values = null) : base(values) { }

        public override NumberProps Add(IDictionary<string, int> values)
        {
            base.Add(values);
            return this;
        }

        /// <summary>
        /// 로그 Props 추가
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="val">Value</param>
        public NumberProps Add(string key, int val)
        {
            // Unlike Add with a dictionary, this overwrites an existing key; an int is never null,
            // so it never removes one.
            base.AddInternal(key, val);
            return this;
        }
    }
}
