/*
 * Message ids that SendMessage takes. Apart from None and Debug, each ends in 1, one below the
 * incoming id of the same feature where one exists, e.g. Streaming 1001 against 1002.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum MessageIdsToProxy
    {
        None = 0,
        Debug = 1,
        MultiAccountsInfo = 101,
        ExitProxy = 201,
        StartOrExitAgent = 301,
        PurpleOnStatus = 401,
        GameControl = 601,
        LoginToken = 801,
        Streaming = 1001,
        PurpleConfig = 1101,
        PurpleStatus = 1201
    }
}
