/*
 * Keeps a read-only array of extra files to verify and a target pattern string.
 */
namespace ZalvoMex.Helpers;

public static class PurpleViolationHelper {

    #region Private Readonly Fields

    private static readonly string[] _additionalVerifyFiles;
    private static readonly string _targetPattern;

    #endregion

}
