using System.Collections.Generic;
using Formula.Core.Helpers;
using Formula.Data.Game;

namespace ZalvoMex.Infrastructure {
    public static class AppCommandLine {
        #region Private Readonly Static Fields

        /// <summary>
        /// Maps encrypted game ids to game pods so each id is decoded only once.
        /// </summary>
        private static readonly Dictionary<string, GamePods> _cachedEncryptedGamePodDictionary;

        #endregion

        #region Private Static Fields

        /// <summary>
        /// Parses the command line into ExecutingOptions.
        /// </summary>
        private static AppCommandLineHelper<ExecutingOptions> _appCommandLineHelper;

        #endregion

    }
}
