/*
 * Shared key-value store for log properties. Values is a dictionary created by the constructor and
 * owned by the instance. Entries enter only through AddInternal, which rejects null keys and
 * treats a null value as a removal, or through the dictionary Add, which skips keys already
 * present. Derived classes pass themselves as TChild and override Add to return this.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Services.Log.Models
{
    /// <summary>
    /// Properties 베이스 클래스
    /// </summary>
    public abstract class PropsBase<TChild, TKey, TValue> where TChild : class
    {
        #region Props

        public IDictionary<TKey, TValue> Values { get; }

        #endregion

        #region Const

        protected PropsBase(IDictionary<TKey, TValue> values)
        {
            // A new dictionary is made even when values is given, so the caller's dictionary is
            // neither shared nor changed.
            Values = new Dictionary<TKey, TValue>();

            if (values != null && values.Any())
            {
                foreach (KeyValuePair<TKey, TValue> keyValuePair in values)
                {
                    // Goes through AddInternal, so null values are dropped and a null key throws
                    // ArgumentNullException.
                    AddInternal(keyValuePair.Key, keyValuePair.Value);
                }
            }
        }
        #endregion

        #region IProps

        public virtual TChild Add(IDictionary<TKey, TValue> values)
        {
            if (values != null)
            {
                // ToList takes a snapshot, so passing this instance's own Values does not change
                // the collection being enumerated.
                foreach (KeyValuePair<TKey, TValue> keyValuePair in values.ToList())
                {
                    if (keyValuePair.Key != null)
                    {
                        // Existing keys win here: merging {a:2} into {a:1} leaves a:1.
                        if (!Values.ContainsKey(keyValuePair.Key))
                        {
                            AddInternal(keyValuePair.Key, keyValuePair.Value);
                        }
                    }
                }
            }

            // The base returns default; NumberProps and StringProps override this method to return
            // themselves.
            return default;
        }

        #endregion

        #region Internal

        protected void AddInternal(TKey key, TValue val)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (Values.ContainsKey(key))
            {
                // Example: with {a:"1"}, AddInternal("a", null) removes a, while AddInternal("b",
                // null) adds nothing.
                if (val == null)
                {
                    Values.Remove(key);
                }
                else
                {
                    Values[key] = val;
                }
            }
            else
            {
                if (val != null)
                {
                    Values.Add(key, val);
                }
            }
        }

        public bool ContainsKey(TKey key)
        {
            return Values?.ContainsKey(key) ?? false;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            if (Values == null || key == null)
            {
                value = default;
                return false;
            }
            return Values.TryGetValue(key, out value);
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Renders the entries as "key: value" pairs joined by ", ", for example "a: 1, b: 2"; an
        /// empty store gives an empty string.
        /// </summary>
        public override string ToString()
          => string.Join(", ", Values.Select(x => $"{x.Key}: {x.Value}")).Trim();

        #endregion
    }
}
