/*
 * A static helper holding a read-only array of strings named sizes.
 */
namespace ZalvoMex.Helpers {
    public static class FileHelper {

        #region Private Static Fields

        private static readonly string[] _sizes;

        #endregion

    }
}
