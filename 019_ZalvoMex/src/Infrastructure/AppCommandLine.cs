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

        static AppCommandLine() {
            _cachedEncryptedGamePodDictionary = new Dictionary<string, GamePods>();
            _appCommandLineHelper = new AppCommandLineHelper<ExecutingOptions>();
        }

        /// <summary>
        /// The first call parses the command line (the process's own when args is null); later
        /// calls return the same options.
        /// </summary>
        public static ExecutingOptions GetOptions(string[] args = null) {
            return _appCommandLineHelper.GetOptions(args);
        }
    }
}
