namespace ZalvoMex.Models
{
    public class PlatformIntegrationAgreementResult : IAgreementResult
    {
        /// <summary>
        /// All readonly, so a result cannot change after construction.
        /// </summary>
        private readonly int _error;
        private readonly bool _needAgreement;
        private readonly bool _isSuccess;
    }
}
