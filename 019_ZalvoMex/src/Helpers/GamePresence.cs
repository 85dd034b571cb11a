/*
 * Keeps a string-keyed Dictionary of Mutex objects in one static field.
 */
using System.Collections.Generic;
using System.Threading;

namespace ZalvoMex.Helpers {
    public static class GamePresence {

        #region Private Static Fields

        private static readonly Dictionary<string, Mutex> _presences;

        #endregion

    }
}
