/*
 * Treats two menu items as equal when the string key that the caller's selector draws from each is
 * equal. Hash sets and dictionaries built with this comparer therefore hold one item per key.
 */
using System;
using System.Collections.Generic;

namespace ZalvoMex.Models.Comparers
{
    public partial class PurpleMenuItemComparer : IEqualityComparer<PurpleMenuItem>
    {
        private readonly Func<PurpleMenuItem, string> _keySelector;

        public PurpleMenuItemComparer(Func<PurpleMenuItem, string> keySelector)
        {
            this._keySelector = keySelector;
        }

        public bool Equals(PurpleMenuItem x, PurpleMenuItem y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return this._keySelector(x) == this._keySelector(y);
        }

        public int GetHashCode(PurpleMenuItem obj)
        {
            // A null key hashes to 0, which agrees with Equals, where two null keys compare equal.
            return this._keySelector(obj)?.GetHashCode() ?? 0;
        }
    }
}
