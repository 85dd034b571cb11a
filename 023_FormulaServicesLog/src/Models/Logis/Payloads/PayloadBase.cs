/*
 * Base class for all log payloads. It stores the read-only key and, when given a param by
 * reference, replaces a null one with new TParam(), which the caller's variable then holds.
 */
namespace Formula.Services.Log.Models.Logis.Payloads
{
    public abstract class PayloadBase<TParam> : ILogisLogPayload where TParam : class, new()
    {
        protected PayloadBase(LogisLogKeys key)
        {
            Key = key;
        }

        protected PayloadBase(LogisLogKeys key, ref TParam param)
        {
            Key = key;
            CheckParametersNull(ref param);
        }

        public LogisLogKeys Key { get; }

        private void CheckParametersNull(ref TParam param)
        {
            if (param == null)
            {
                param = new TParam();
            }
        }
    }
}
