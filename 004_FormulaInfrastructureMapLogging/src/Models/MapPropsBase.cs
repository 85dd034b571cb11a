using System;
using System.Collections.Generic;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Base class for map properties
    /// </summary>
    /// <typeparam name="TChild">Child type</typeparam>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    public abstract class MapPropsBase<TChild, TKey, TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapPropsBase{TChild, TKey, TValue}"/> class
        /// </summary>
        protected MapPropsBase()
        {
            // Every instance starts with an empty dictionary, so Values is never null unless
            // SetValues passes null.
            Values = new Dictionary<TKey, TValue>();
        }

        /// <summary>
        /// Adds a key-value pair to the props
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="val">The value</param>
        /// <returns>The child instance</returns>
        public abstract TChild Add(TKey key, TValue val);

        /// <summary>
        /// Gets the values dictionary
        /// </summary>
        public IDictionary<TKey, TValue> Values { get; private set; }

        /// <summary>
        /// Sets all values at once
        /// </summary>
        /// <param name="values">The values dictionary</param>
        public void SetValues(IDictionary<TKey, TValue> values)
        {
            // This replaces the dictionary without checking for null or duplicate keys; a null
            // here makes the next AddInternal throw.
            Values = values;
        }

        /// <summary>
        /// Adds a value internally, checking for duplicate keys
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="val">The value</param>
        protected void AddInternal(TKey key, TValue val)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // A duplicate key throws rather than overwriting the old value.
            if (Values.ContainsKey(key))
            {
                throw new ArgumentException($"{key}는 이미 등록 된 Key 입니다.");
            }
            Values.Add(key, val);
        }
    }
}
