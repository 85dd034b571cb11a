/*
 * Provider codes are numbered 0 to 8 in order; Unknown is the default and All is the last.
 */
namespace Formula.Services.Sts.Data
{
    public enum AuthProviderCode
    {
        Unknown,
        NotDefined,
        Welvelio,
        Facebook,
        Google,
        Guest,
        Apple,
        NP,
        All
    }
}
