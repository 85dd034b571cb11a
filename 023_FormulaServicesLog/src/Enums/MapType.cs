/*
 * Map log kinds numbered 0 to 3; Custom is 3.
 */
namespace Formula.Services.Log.Enums
{
    public enum MapType
    {
        Install = 0,
        Start,
        End,
        Custom,
    }
}
