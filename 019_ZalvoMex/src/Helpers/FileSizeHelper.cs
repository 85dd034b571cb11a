/*
 * Holds the constant 1024 and the two-decimal numeric format F2.
 */
namespace ZalvoMex.Helpers;

public static class FileSizeHelper {

    #region Private Static Constant Fields

    private const int TenBit = 1024;
    private const string DefaultStringFormat = "F2";

    #endregion

}
