/*
 * An immutable IAgreementResult. The constructor stores the success flag, error code and
 * agreement-needed flag, and the read-only properties return them unchanged. No check links the
 * three values to each other.
 */
namespace ZalvoMex.Models
{
    public class PlatformIntegrationAgreementResult : IAgreementResult
    {
        private readonly int _error;
        private readonly bool _needAgreement;
        private readonly bool _isSuccess;

        public PlatformIntegrationAgreementResult(bool isSuccess, int error, bool needAgreement)
        {
            this._isSuccess = isSuccess;
            this._error = error;
            this._needAgreement = needAgreement;
        }

        public bool IsSuccess => this._isSuccess;

        public int Error => this._error;

        public bool NeedAgreement => this._needAgreement;
    }
}
