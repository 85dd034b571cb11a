using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Autofac;
using Formula.Agents.PririTro;
using NcStsServer;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using Xunit;
using ZalvoMex.Services.Modules;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// Remote play, signed in on the STS stand-in: a device's game control (602) through the proxy
    /// stand-in is answered (601) with what the launcher finds.
    /// </summary>
    public class RemotePlayControlTests
    {
        [Fact]
        public void A_devices_game_control_through_the_proxy_gets_its_answer()
        {
            var gameId = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId) { Version = 2 })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(modules: new JArray(new JObject { ["modulePod"] = "PurpleOn", ["gameId"] = "purpleon", ["exeFilePath"] = "purple-on" }), sts: sts))
            {
                program.AddGame(gameId, server.Address, 1);
                // The module's program sits beside the launcher; under Mono shell execute finds it on PATH.
                var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "purple-on");
                File.WriteAllText(script, $"#!/bin/sh\nexec mono \"{typeof(PurpleOnProxy.Program).Assembly.Location}\" \"$@\"\n");
                Process.Start("chmod", $"+x \"{script}\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", AppDomain.CurrentDomain.BaseDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
                var c = program.Start().Container;
                program.SignIn();
                // The module's update at sign-in (no agent here) ends before it runs.
                Assert.True(SpinWait.SpinUntil(() => !c.Resolve<IModuleChecker>().CheckUpdatingAsync("purpleon").Result, 15000));
                Assert.True(c.Resolve<IModuleService>().ExecuteAsync("purpleon", new ModuleExecuteContext()).Result);
                var proxyManager = c.Resolve<IPurpleOnProxyManager>();
                Assert.True(SpinWait.SpinUntil(() => proxyManager.IsConnected, 15000));

                var toDevice = new BlockingCollection<JObject>();
                using (var device = new WebSocket($"ws://127.0.0.1:{proxyManager.GetPort()}/device"))
                {
                    device.OnMessage += (s, e) => toDevice.Add(JObject.Parse(e.Data));
                    device.Connect();
                    JObject Ask(int command, string game)
                    {
                        device.Send(new JObject { ["id"] = 602, ["data"] = new JObject { ["cmd"] = command, ["game_id"] = game, ["account"] = "user-9" } }.ToString());
                        Assert.True(toDevice.TryTake(out var answer, 15000));
                        return answer;
                    }

                    // The update check: the server has a newer version.
                    var reply = Ask(3, gameId);
                    Assert.Equal(601, (int)reply["id"]);
                    Assert.Equal((3, gameId, "user-9", 201), ((int)reply["data"]["cmd"], (string)reply["data"]["game_id"], (string)reply["data"]["account"], (int)reply["data"]["result_code"]));
                    // A game the configs do not give.
                    Assert.Equal(204, (int)Ask(1, "unknown")["data"]["result_code"]);
                }

                Assert.True(c.Resolve<IModuleService>().ExitAsync("purpleon").Wait(5000));
            }
        }
    }
}
