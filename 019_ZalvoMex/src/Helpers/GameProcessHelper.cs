/*
 * Holds two property names, CommandLine and ProcessId, as string constants.
 */
namespace ZalvoMex.Helpers {
    public static class GameProcessHelper {

        #region Private Constant Fields

        private const string CommandLine = "CommandLine";
        private const string ProcessId = "ProcessId";

        #endregion

    }
}
