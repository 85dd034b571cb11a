using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Autofac;
using Formula.Agents.PririTro;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using WebSocketSharp;
using Xunit;
using ZalvoMex.Services.Modules;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels.Settings;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// Remote play, signed in on the STS stand-in with the agent stand-in: with the general page's
    /// auto run saved on, the next start runs the remote-play module once the agent has updated it,
    /// and the proxy stand-in it starts is told the auto run; a device's game control (602) through
    /// the proxy is answered (601) with what the launcher and the agent find.
    /// </summary>
    [Collection("remote-play module")]
    public class RemotePlayControlTests
    {
        [Fact]
        public void Saved_on_auto_run_starts_the_proxy_and_a_devices_game_control_gets_its_answer()
        {
            var gameId = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId) { Version = 2 })
            using (var moduleServer = new UpdateServerStandIn("purpleon"))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(modules: new JArray(new JObject
                   {
                       ["modulePod"] = "PurpleOn", ["gameId"] = "purpleon", ["exeFilePath"] = "purple-on", ["updateServerAddress"] = moduleServer.Address
                   }), sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                program.AddGame(gameId, server.Address, 1);
                // The module's program sits beside the launcher; under Mono shell execute finds it on PATH.
                var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "purple-on");
                File.WriteAllText(script, $"#!/bin/sh\nexec mono \"{typeof(PurpleOnProxy.Program).Assembly.Location}\" \"$@\"\n");
                Process.Start("chmod", $"+x \"{script}\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
                program.Start(b => b.RegisterType<GeneralSettingViewModel>().WithParameter(TypedParameter.From<MvvmDialogs.IDialogService>(null)))
                    .Get<GeneralSettingViewModel>().Setting.RunPurpleOn = true;

                agent.Start();
                var c = program.Start().Container;
                // A device on the proxy as soon as the launcher is.
                var proxyManager = c.Resolve<IPurpleOnProxyManager>();
                var toDevice = new BlockingCollection<JObject>();
                WebSocket device = null;
                proxyManager.ProxyConnected += (s, e) =>
                {
                    device = new WebSocket($"ws://127.0.0.1:{proxyManager.GetPort()}/device");
                    device.OnMessage += (s2, e2) => toDevice.Add(JObject.Parse(e2.Data));
                    device.Connect();
                };
                program.SignIn();
                Assert.True(toDevice.TryTake(out var config, 30000));
                Assert.Equal((1101, "1"), ((int)config["id"], (string)config["data"]["purpleon_agent_auto_run"]));
                using (device)
                {
                    JObject Ask(int command, string game)
                    {
                        device.Send(new JObject { ["id"] = 602, ["data"] = new JObject { ["cmd"] = command, ["game_id"] = game, ["account"] = "user-9" } }.ToString());
                        Assert.True(toDevice.TryTake(out var answer, 20000));
                        return answer;
                    }

                    // The update check: the server has a newer version.
                    var reply = Ask(3, gameId);
                    Assert.Equal(601, (int)reply["id"]);
                    Assert.Equal((3, gameId, "user-9", 201), ((int)reply["data"]["cmd"], (string)reply["data"]["game_id"], (string)reply["data"]["account"], (int)reply["data"]["result_code"]));
                    // A game the configs do not give.
                    Assert.Equal(204, (int)Ask(1, "unknown")["data"]["result_code"]);
                    // The exit of a game that does not run.
                    Assert.Equal(207, (int)Ask(2, gameId)["data"]["result_code"]);
                }

                Assert.True(c.Resolve<IModuleService>().ExitAsync("purpleon").Wait(20000));
            }
        }
    }
}
