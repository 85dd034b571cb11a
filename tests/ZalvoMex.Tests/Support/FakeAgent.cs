using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Agents.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// A connected agent for the tests: it runs the games named in <see cref="Running"/>, writes down the
    /// accounts added and removed (<see cref="Calls"/>) and the box messages sent (<see cref="Sent"/>).
    /// </summary>
    internal sealed class FakeAgent : ILanleDorAgentService
    {
        public readonly HashSet<string> Running = new HashSet<string>();
        public readonly List<string> Calls = new List<string>();
        public readonly List<(string Code, PurpleBoxCommonMessage Message)> Sent = new List<(string, PurpleBoxCommonMessage)>();
        public bool IsConnected => true;
        public bool UseInGameOverlay => false;
        public event EventHandler<bool> UseInGameOverlayChanged { add { } remove { } }
        public event EventHandler<EventArgs> Disconnected { add { } remove { } }
        public Task<bool> CheckRunGameAsync(string gameId, string userGuid = null) => Task.FromResult(Running.Contains(gameId));
        public Task<bool> CheckRunGameAnyAsync() => Task.FromResult(Running.Count > 0);
        public Task<bool> AddAccountAsync(string userGuid, string gameId) { Calls.Add($"+{userGuid}/{gameId}"); return Task.FromResult(true); }
        public Task<bool> RemoveAccountAsync(string userGuid, string gameId) { Calls.Add($"-{userGuid}/{gameId}"); return Task.FromResult(true); }
        public Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message) { Sent.Add((purpleBoxCode, message)); return Task.FromResult(true); }
        public Task<bool> SaveShortcutBossKeyAsync(string key) => throw new NotImplementedException();
        public Task<bool> SendNotificationAsync(string gameCode, string message, bool useTts, string userGuid = null) => throw new NotImplementedException();
        public Task StartAgentAsync(MainUser mainUser, IDictionary<string, List<string>> gameUserIds) => throw new NotImplementedException();
        public Task StopAgentAsync() => throw new NotImplementedException();
        public Task ExitAgentAsync() => throw new NotImplementedException();
        public Task<bool> CloseOneGameAsync(string gameId, string userId) => throw new NotImplementedException();
        public void Cleanup() => throw new NotImplementedException();
        public Task<bool> CheckUpdatingAsync(UpdateRequestParameter parameter) => throw new NotImplementedException();
        public Task<ActionResult> StartUpdateAsync(UpdateStartRequestParameter parameter) => throw new NotImplementedException();
        public Task<ActionResult> StopUpdateAsync(UpdateRequestParameter parameter) => throw new NotImplementedException();
        public Task<ActionResult> RunPurpleBoxAsync(PurpleBoxParameter parameter) => throw new NotImplementedException();
        public Task<bool> ClosePurpleBoxAsync() => throw new NotImplementedException();
        public Task<bool> CheckRunPurpleBoxAsync(string purpleBoxCode) => throw new NotImplementedException();
        public Task<bool> SendPurpleLanguageAsync(string language = null) => throw new NotImplementedException();
        public Task<bool> SetControllerStateAsync(bool isEnableInputMapping) => throw new NotImplementedException();
        public Task<bool> SetUseInGameOverlayAsync(bool useInGameOverlay) => throw new NotImplementedException();
    }
}
