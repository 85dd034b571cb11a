/*
 * Login kinds are numbered 0 to 5 in order; the first member is the default.
 */
namespace Formula.Services.Sts.Data
{
    public enum LoginType
    {
        Facebook,
        Welvelio,
        Guest,
        Apple,
        Google,
        GooglePlayGame
    }
}
