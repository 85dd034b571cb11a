using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Agents.PririTro.Models;
using Formula.Data.Game;
using ZalvoMex.Models;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.PurpleOn
{
    /// <summary>
    /// Connects to the remote-play service and reports game state to it.
    /// </summary>
    public interface IPurpleOnService
    {
        /// <summary>
        /// Returns a value that indicates whether it is connected to the server or not.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Starts the proxy.
        /// </summary>
        void ProxyStart();

        /// <summary>
        /// Ends the proxy program and the connection to it.
        /// </summary>
        void ProxyClose();

        /// <summary>
        /// Starts the agent.
        /// </summary>
        void AgentStart();

        /// <summary>
        /// Restarts the agent.
        /// </summary>
        void AgentRestart();

        /// <summary>
        /// Handles all working game conditions.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="gameId">The game id.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="gameControlType">The game control type of request.</param>
        void ProgressChanged(string userId, string gameId, int progress, GameControlType gameControlType);

        /// <summary>
        /// Writes the sign-in result.
        /// </summary>
        /// <param name="status">The status.</param>
        void WriteSignInResult(PurpleRunStatus status);

        /// <summary>
        /// Sends "USER ALREADY RUNNING" for run web response.<br />
        /// Writes log(KEY_ALREADY).
        /// </summary>
        void WriteAlready();

        /// <summary>
        /// Refreshes the agent status.
        /// </summary>
        /// <returns>The agent status async.</returns>
        Task RefreshAgentStatusAsync();

        /// <summary>
        /// Sends a response to the purple on server.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="stateResult">The update result.</param>
        /// <param name="logKey">The log key.</param>
        void SendGameResponse(GameControlRequest request, GameStateResult stateResult, PurpleOnResponseCode code, string logKey);

        /// <summary>
        /// 실행 중인 게임이 없을 경우, 업데이트 후 실행할 게임의 상태를 마이 Purple On 서버로 전송한다.
        /// </summary>
        /// <param name="request">GameControlRequest</param>
        /// <param name="stateResult">The update result.</param>
        /// <param name="logKey">The log key.</param>
        void SendGameUpdateResponse(GameControlRequest request, GameStateResult stateResult, string logKey);

        /// <summary>
        /// Sends the purple language.
        /// </summary>
        /// <param name="languageCode">The language code.</param>
        void SendPurpleLanguage(string languageCode);

        /// <summary>
        /// Writes the purple on auto run.
        /// </summary>
        /// <param name="isPurpleOnAutoRun">if set to <c>True</c>, then purple on auto run is set.</param>
        void SendPurpleOnAutoRun(bool isPurpleOnAutoRun);

        /// <summary>
        /// Purple on 지원 게임 업데이트
        /// </summary>
        /// <param name="beforeGames">이전 게임 목록</param>
        /// <param name="currentGames">현재 게임 목록</param>
        void SupportPurpleOnGamesUpdated(IEnumerable<GamePods> beforeGames, IEnumerable<GamePods> currentGames);
    }
}
