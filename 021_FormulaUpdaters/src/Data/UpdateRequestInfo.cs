/*
 * Carries a signed URL and identifying values for an update request, replacing each null argument
 * with an empty string so that no property is ever null. Empty is a single shared instance in
 * which every property is an empty string. ToString reports only whether a signed URL is present,
 * not the URL itself.
 */
namespace Formula.Updaters.Data
{
    public class UpdateRequestInfo
    {
        public UpdateRequestInfo(string signedUrl, string countryCode, string gameCode, string npSessionId, string npUserId)
        {
            SignedUrl = signedUrl ?? string.Empty;
            CountryCode = countryCode ?? string.Empty;
            GameCode = gameCode ?? string.Empty;
            SessionId = npSessionId ?? string.Empty;
            UserId = npUserId ?? string.Empty;
        }
        
        public string SignedUrl { get; }
        public string CountryCode { get; }
        public string GameCode { get; }
        public string SessionId { get; }
        public string UserId { get; }

        /// <summary>
        /// Built once and shared; because every property is get-only, no holder of this instance
        /// can change it.
        /// </summary>
        public static UpdateRequestInfo Empty { get; } = new(null, null, null, null, null);

        public override string ToString()
        {
            return
                $"HasSignedUrl: {!string.IsNullOrEmpty(SignedUrl)}, {nameof(CountryCode)}:{CountryCode}, {nameof(GameCode)}: {GameCode}, {nameof(SessionId)}: {SessionId}, {nameof(UserId)}: {UserId}";
        }
    }
}
