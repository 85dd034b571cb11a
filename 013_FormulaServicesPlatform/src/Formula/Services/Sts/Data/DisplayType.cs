/*
 * Styles 1 to 3 carry their own numbers; zero names none.
 */
namespace Formula.Services.Sts.Data
{
    public enum DisplayType
    {
        Style1 = 1,
        Style2 = 2,
        Style3 = 3,
    }
}
