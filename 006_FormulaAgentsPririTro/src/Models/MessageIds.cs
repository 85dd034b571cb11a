/*
 * Gives message kinds fixed numbers in groups spaced by hundreds, with a group's request and
 * response side by side, e.g. 601 for a game control response and 602 for its request.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum MessageIds
    {
        /// <summary>
        /// Zero is the value an unset MessageIds defaults to.
        /// </summary>
        None = 0,

        #region ConnectCore
        Debug = 1,
        #endregion

        #region Multi-Accounts
        MultiAccountsInfo = 101,
        #endregion

        #region ExitProxy
        ExitProxy = 201,
        #endregion


        #region ProgramControl
        StartOrExitAgent = 301,
        #endregion

        #region Status
        RefreshStatus = 401,
        StatusRequest = 402,
        #endregion

        #region Notify
        NotifyRequest = 502,
        #endregion

        #region Game
        GameControlResponse = 601,
        GameControlRequest = 602,
        #endregion

        #region Game Token
        TokenResponse = 801,
        TokenRequest = 802,
        #endregion

        #region 1001 Streaming
        StreamingRequest = 1001,
        /// <summary>
        /// The members below follow with leading commas and explicit values, so RunPurpleRequest
        /// keeps 702 despite its place in the list.
        /// </summary>
        StreamingResponse = 1002
        #endregion
        #region 1101 PurpleConfig
        , PurpleConfigResponse = 1101
        , PurpleConfigRequest = 1102
        #endregion

        #region Run Purple
        , RunPurpleRequest = 702
        #endregion
    }
}
