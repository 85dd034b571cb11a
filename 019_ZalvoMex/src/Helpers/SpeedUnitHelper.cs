/*
 * Holds the constant 1000 and the two-decimal numeric format F2.
 */
namespace ZalvoMex.Helpers;

public static class SpeedUnitHelper {

    #region Private Static Constant Fields

    private const int DecimalNumber = 1000;
    private const string DefaultStringFormat = "F2";

    #endregion

}
