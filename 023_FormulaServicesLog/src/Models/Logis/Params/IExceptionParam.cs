/*
 * Pairs a read-only ExceptionParams with a LogisLogKeys key.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public interface IExceptionParam
    {
        ExceptionParams ExceptionParam { get; }

        LogisLogKeys LogisLogKey { get; }
    }
}
