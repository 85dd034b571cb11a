/*
 * Payload for app-deactivation logs; it has no fields of its own, and its only factory, ExitApp,
 * builds it from the ExitApp key alone.
 */
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Services.Log.Models.Logis.Payloads
{
    public class DeactivePayload : PayloadBase<DeactiveParams>
    {
        public DeactivePayload(LogisLogKeys key) : base(key) { }

        public DeactivePayload(LogisLogKeys key, ref DeactiveParams param) : base(key, ref param) { }

        #region Publics

        /// <summary>
        /// Deactive : App 종료
        /// </summary>
        public static DeactivePayload ExitApp()
        => new DeactivePayload(LogisLogKeys.ExitApp);

        #endregion
    }
}
