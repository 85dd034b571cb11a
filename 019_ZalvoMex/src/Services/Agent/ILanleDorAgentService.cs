/*
 * Declares the calls the launcher makes to the LanleDor agent: accounts, notifications, box and
 * talk messages, game, update and box control, language, controller and overlay settings. Other
 * code in this document uses it in two ways. PurpleBoxSender and SubUserController fire calls
 * without awaiting them. PurpleBoxService awaits RunPurpleBoxAsync under a time limit and retries
 * it.
 */
using Formula.Agents.Models;

using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SignIn;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// LanleDor Agent Endpoint
    /// LanleDor Agent와 연동하여 발생하는 기능을 정의
    /// </summary>
    public interface ILanleDorAgentService
    {
        bool IsConnected { get; }
        bool UseInGameOverlay { get; }
        event EventHandler<bool> UseInGameOverlayChanged;

        event EventHandler<EventArgs> Disconnected;
        /// <summary>
        /// SubUserController passes a sub user's UserId as userGuid when a game user of that sub
        /// user is added; RemoveAccountAsync is the matching call when one is removed or the list
        /// is cleared.
        /// </summary>
        Task<bool> AddAccountAsync(string userGuid, string gameId);
        Task<bool> RemoveAccountAsync(string userGuid, string gameId);
        Task<bool> SaveShortcutBossKeyAsync(string key);
        Task<bool> SendNotificationAsync(string gameCode, string message, bool useTts, string userGuid = null);
        /// <summary>
        /// purpleBoxCode selects the receiving tool: PurpleBoxSender passes PurpleBoxCode.Box and
        /// PurpleTalkSender PurpleBoxCode.Talk.
        /// </summary>
        Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message);
        Task StartAgentAsync(MainUser mainUser, IDictionary<string, List<string>> gameUserIds);
        Task StopAgentAsync();
        Task ExitAgentAsync();
        Task<bool> CloseOneGameAsync(string gameId, string userId);
        Task<bool> CheckRunGameAnyAsync();
        Task<bool> CheckRunGameAsync(string gameId, string userGuid = null);
        void Cleanup();

        Task<bool> CheckUpdatingAsync(UpdateRequestParameter parameter);
        Task<ActionResult> StartUpdateAsync(UpdateStartRequestParameter parameter);
        Task<ActionResult> StopUpdateAsync(UpdateRequestParameter parameter);

        /// <summary>
        /// PurpleBoxService waits at most 120 seconds per try and counts a run only when the
        /// ActionResult's Success is true.
        /// </summary>
        Task<ActionResult> RunPurpleBoxAsync(PurpleBoxParameter parameter);
        Task<bool> ClosePurpleBoxAsync();
        Task<bool> CheckRunPurpleBoxAsync(string purpleBoxCode);

        Task<bool> SendPurpleLanguageAsync(string language = null);
        Task<bool> SetControllerStateAsync(bool isEnableInputMapping);
        Task<bool> SetUseInGameOverlayAsync(bool useInGameOverlay);
    }
}
