using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Tests.Services1
{
    public class PurpleBoxSenderTests
    {
        /// <summary>An agent that records the box messages it is given.</summary>
        private sealed class Agent : ILanleDorAgentService
        {
            public readonly List<(string Code, PurpleBoxCommonMessage Message)> Sent = new List<(string, PurpleBoxCommonMessage)>();
            public Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message) { Sent.Add((purpleBoxCode, message)); return Task.FromResult(true); }
            public bool IsConnected => true;
            public bool UseInGameOverlay => false;
            public event EventHandler<bool> UseInGameOverlayChanged { add { } remove { } }
            public event EventHandler<EventArgs> Disconnected { add { } remove { } }
            public Task<bool> AddAccountAsync(string userGuid, string gameId) => throw new NotImplementedException();
            public Task<bool> RemoveAccountAsync(string userGuid, string gameId) => throw new NotImplementedException();
            public Task<bool> SaveShortcutBossKeyAsync(string key) => throw new NotImplementedException();
            public Task<bool> SendNotificationAsync(string gameCode, string message, bool useTts, string userGuid = null) => throw new NotImplementedException();
            public Task StartAgentAsync(MainUser mainUser, IDictionary<string, List<string>> gameUserIds) => throw new NotImplementedException();
            public Task StopAgentAsync() => throw new NotImplementedException();
            public Task ExitAgentAsync() => throw new NotImplementedException();
            public Task<bool> CloseOneGameAsync(string gameId, string userId) => throw new NotImplementedException();
            public Task<bool> CheckRunGameAnyAsync() => throw new NotImplementedException();
            public Task<bool> CheckRunGameAsync(string gameId, string userGuid = null) => throw new NotImplementedException();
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

        [Fact]
        public void The_alarm_setting_reaches_the_talk_tool_through_the_agent()
        {
            var agent = new Agent();
            new UseAlarmChangedHandler(new PurpleTalkSender(agent)).Handle(false);

            var (code, message) = Assert.Single(agent.Sent);
            Assert.Equal(PurpleBoxCode.Talk, code);
            Assert.Equal(PurpleBoxCommands.SetPushNotifyState, message.Command);
            Assert.Equal("false", message.Arguments);
        }

        [Fact]
        public void Tokens_go_to_the_box_and_setting_commands_carry_their_named_argument()
        {
            var agent = new Agent();
            new PurpleBoxSender(agent).SendToken("t-1");
            var setting = new PurpleTalkSender(agent).GetPurpleTalkSettingCommonMessage(PurpleTalkSettingCommand.GeneralPurpleId);

            var (code, message) = Assert.Single(agent.Sent);
            Assert.Equal((PurpleBoxCode.Box, PurpleBoxCommands.GetToken, "t-1"), (code, message.Command, message.Token));
            Assert.Equal((PurpleBoxCommands.OpenPurpleTalkSetting, "general_purple_id"), (setting.Command, setting.Arguments));
        }
    }
}
