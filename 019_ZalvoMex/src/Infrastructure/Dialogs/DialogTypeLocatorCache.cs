/*
 * Wraps a private dictionary that maps one Type to another.
 */
using System;
using System.Collections.Generic;

namespace ZalvoMex.Infrastructure.Dialogs {
    internal class DialogTypeLocatorCache {

        #region Private Readonly Fields

        private readonly Dictionary<Type, Type> _cache;

        #endregion
    }
}
