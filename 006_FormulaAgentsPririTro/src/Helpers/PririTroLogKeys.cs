/*
 * Defines string keys for log entries, each set by nameof so its value is exactly the member's own
 * name.
 */
namespace Formula.Agents.PririTro.Helpers
{
    public static class PririTroLogKeys
    {
        public const string PririTroConnected = nameof(PririTroConnected);
        public const string PririTroGameStartRequest = nameof(PririTroGameStartRequest);
        public const string PririTroGameCloseRequest = nameof(PririTroGameCloseRequest);
        public const string PririTroFileCheckRequest = nameof(PririTroFileCheckRequest);
        public const string PririTroGameStartResponse = nameof(PririTroGameStartResponse);
        public const string PririTroGameCloseResponse = nameof(PririTroGameCloseResponse);
        public const string PririTroUpdateResponse = nameof(PririTroUpdateResponse);
        public const string MessageId = nameof(MessageId);
        /// <summary>
        /// Unlike the others this is static readonly, not const, so it can't be a switch case label
        /// or attribute argument.
        /// </summary>
        public static readonly string PririTroMultiUsers = nameof(PririTroMultiUsers);
    }
}
