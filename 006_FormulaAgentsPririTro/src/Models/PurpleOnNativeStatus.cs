/*
 * Native status codes. Maintenance is set to 3, so 2 has no name, and NoExistFile and
 * FailedToRunProxy become 4 and 5.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleOnNativeStatus
    {
        None,
        ProxyDisconnected,
        Maintenance = 3,
        NoExistFile,
        FailedToRunProxy
    }
}
