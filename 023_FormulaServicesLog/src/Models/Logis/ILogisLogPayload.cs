/*
 * A Logis payload exposes only its LogisLogKeys key.
 */
namespace Formula.Services.Log.Models.Logis
{
    public interface ILogisLogPayload
    {
        LogisLogKeys Key { get; }
    }
}
