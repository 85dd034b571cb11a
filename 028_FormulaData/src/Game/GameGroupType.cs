/*
 * Live is the zero default; GroupId appends the member name to the code, as in code_Live.
 */
namespace Formula.Data.Game
{
    public enum GameGroupType
    {
        Live,
        Development,
    }
}
