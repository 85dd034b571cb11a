/*
 * Categories that LogisKeyMeta attaches to LogisLogKeys members; Unknown is 0 and Exception is 13.
 */
namespace Formula.Services.Log.Models.Logis
{
    public enum LogisDefinitionCategory
    {
        Unknown = 0,
        Active,
        Login,
        Main,
        Update,
        GameUpdate,
        Module,
        PurpleOn,
        Game,
        Deactive,
        ApiGate,
        Error,
        ErrorReport,
        Exception
    }
}
