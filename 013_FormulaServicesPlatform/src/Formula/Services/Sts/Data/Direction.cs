/*
 * Two directions at 1 and 2; the default zero names neither.
 */
namespace Formula.Services.Sts.Data
{
    public enum Direction
    {
        Forward = 1,
        Reverse = 2,
    }
}
