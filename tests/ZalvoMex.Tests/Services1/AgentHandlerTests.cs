using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Tests.Services1
{
    public class AgentHandlerTests
    {
        private sealed class Receiver : IPurpleTalkReceiver
        {
            public List<string> Calls { get; } = new List<string>();
            public void SetChattingAlarmCount(string count) => Calls.Add("count:" + count);
            public void GetToken(string arg) => Calls.Add("token:" + arg);
            public void DisplayRedDot(string isShow) => Calls.Add("dot:" + isShow);
            public void SetBenchmarkState(string status) => Calls.Add("bench:" + status);
            public void GoTo(string url) => Calls.Add("goto:" + url);
        }

        [Fact]
        public void Talk_message_calls_the_receiver_method_it_names()
        {
            var receiver = new Receiver();
            var handler = new PurpleTalkHandler(new Lazy<IPurpleTalkReceiver>(() => receiver));

            handler.ExecuteFunction(new PurpleBoxCommonResponseMessage { Command = "SetChattingAlarmCount", Arguments = 3 });
            handler.ExecuteFunction(new PurpleBoxCommonResponseMessage { Command = "goTo", Arguments = "http://127.0.0.1/x" });
            handler.ExecuteFunction(new PurpleBoxCommonResponseMessage { Command = "Unknown", Arguments = "x" });

            Assert.Equal(new[] { "count:3", "goto:http://127.0.0.1/x" }, receiver.Calls);
        }

        private sealed class BoxService : IPurpleBoxService
        {
            public int BoxTokens { get; private set; }
            public Task<bool> ExecutePurpleBoxAsync(PurpleBoxExecuteContext purpleBoxExecuteContext) => Task.FromResult(true);
            public Task SendPurpleTalkTokenAsync() => Task.CompletedTask;
            public Task SendPurpleBoxTokenAsync() { BoxTokens++; return Task.CompletedTask; }
            public Task SendPurpleTalkSettingCommandAsync(PurpleTalkSettingCommand purpleTalkSettingCommand) => Task.CompletedTask;
            public Task SendPurpleTalkGoToCommandAsync(object info, ModuleExecuteOption moduleExecuteOption = ModuleExecuteOption.Foreground) => Task.CompletedTask;
            public Task RunBenchmarkAsync(string appGroupCode) => Task.CompletedTask;
        }

        [Fact]
        public void Box_token_request_is_answered_through_the_box_service()
        {
            var service = new BoxService();
            var handler = new PurpleBoxHandler(new Lazy<IPurpleBoxReceiver>(() => new PurpleBoxReceiver(new Lazy<IPurpleBoxService>(() => service))));

            handler.ExecuteFunction(new PurpleBoxCommonResponseMessage { Command = PurpleBoxCommands.GetToken });

            Assert.Equal(1, service.BoxTokens);
        }
    }
}
