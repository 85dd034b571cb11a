/*
 * A static helper holding the constant string Label.
 */
namespace ZalvoMex.Helpers {
    public static class LocHelper {

        #region Private Constant Fields

        private const string Label = "Label";

        #endregion

    }
}
