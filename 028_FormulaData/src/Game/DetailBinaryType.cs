/*
 * Binary architecture choice, x64 or x86; unset values default to x64.
 */
namespace Formula.Data.Game
{
    public enum DetailBinaryType
    {
        x64,
        x86,
    }
}
