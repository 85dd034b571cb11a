/*
 * Carries message, proxy and game list values for logging, on top of the members of
 * DefaultExceptionParam, which ExceptionParams also extends.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public class PurpleOnParams : DefaultExceptionParam
    {
        public int MessageId { get; set; }

        public int ControlType { get; set; }

        public string UserId { get; set; }

        public string GameId { get; set; }

        public string PurpleOnResult { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyStartInfo { get; set; }

        public bool IsProxyConnected { get; set; }

        public int MultiAccountGameCount { get; set; }

        /// <summary>
        /// EnabledGameIdList and SupportsGamePods are single strings, not collections.
        /// </summary>
        public string EnabledGameIdList { get; set; }

        public string SupportsGamePods { get; set; }
    }
}
