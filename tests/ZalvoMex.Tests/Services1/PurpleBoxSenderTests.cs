using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services1
{
    public class PurpleBoxSenderTests
    {
        [Fact]
        public void The_alarm_setting_reaches_the_talk_tool_through_the_agent()
        {
            var agent = new FakeAgent();
            var handler = new UseAlarmChangedHandler(new PurpleTalkSender(agent));
            handler.Handle((object)true);
            handler.Handle(false);

            Assert.Equal(2, agent.Sent.Count);
            Assert.All(agent.Sent, x => Assert.Equal((PurpleBoxCode.Talk, PurpleBoxCommands.SetPushNotifyState), (x.Code, x.Message.Command)));
            Assert.Equal(new[] { "true", "false" }, agent.Sent.Select(x => x.Message.Arguments));
        }

        [Fact]
        public void Tokens_go_to_the_box_and_setting_commands_carry_their_named_argument()
        {
            var agent = new FakeAgent();
            new PurpleBoxSender(agent).SendToken("t-1");
            var setting = new PurpleTalkSender(agent).GetPurpleTalkSettingCommonMessage(PurpleTalkSettingCommand.GeneralPurpleId);

            var (code, message) = Assert.Single(agent.Sent);
            Assert.Equal((PurpleBoxCode.Box, PurpleBoxCommands.GetToken, "t-1"), (code, message.Command, message.Token));
            Assert.Equal((PurpleBoxCommands.OpenPurpleTalkSetting, "general_purple_id"), (setting.Command, setting.Arguments));
        }
    }
}
