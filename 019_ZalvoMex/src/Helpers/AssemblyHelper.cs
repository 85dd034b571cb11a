/*
 * A static class exposing the constant version string 1.0.0.0.
 */
namespace ZalvoMex.Helpers;

public static class AssemblyHelper {
     #region Public Constant Fields

    public const string DefaultVersion = "1.0.0.0";

    #endregion

}
