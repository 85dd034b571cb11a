using System;
using System.Collections.Generic;

namespace ZalvoMex.Models.Comparers
{
    public partial class PurpleMenuItemComparer : IEqualityComparer<PurpleMenuItem>
    {
        /// <summary>
        /// Items compare by the string this selector returns, so two items with the same key count
        /// as equal.
        /// </summary>
        private readonly Func<PurpleMenuItem, string> _keySelector;

        public PurpleMenuItemComparer(Func<PurpleMenuItem, string> keySelector)
        {
            this._keySelector = keySelector;
        }
    }
}
