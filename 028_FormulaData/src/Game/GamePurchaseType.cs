/*
 * Purchase kinds NC, Free and Paid; NC is the zero default.
 */
namespace Formula.Data.Game
{
    public enum GamePurchaseType
    {
        NC,
        Free,
        Paid,
    }
}
