/*
 * Choice between CalendarAge and Age; an unset value means CalendarAge.
 */
namespace Formula.Data.Game
{
    public enum AgeApplyMode
    {
        CalendarAge,
        Age,
    }
}
