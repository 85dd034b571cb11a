using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using Formula.Updaters;
using NcStsServer;
using Xunit;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateCenterViewModelTests
    {
        /// <summary>
        /// Two installed games on the update stand-in, one behind it, signed in on the STS stand-in;
        /// the update centre's commands as its view binds them. The stand-in holds a file back
        /// (10 s at most) where a command must find the update under way.
        /// </summary>
        [Fact]
        public void A_game_behind_the_update_server_is_listed_at_sign_in_and_started_paused_resumed_cancelled_and_retried_there()
        {
            var behind = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var latest = "v" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(behind) { Version = 2 })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = new ProgramStart(sts: sts))
            {
                var folder = start.AddGame(behind, server.Address, 1);
                start.AddGame(latest, server.Address, 2);
                foreach (var name in new[] { "a", "b", "c" })
                    server.Files[name + ".pak"] = name;
                start.Start(b => b.RegisterType<UpdateCenterViewModel>()).SignIn();
                GameServiceStatus Status() => start.Get<IProgressContextManager>().Get(behind).GameServiceStatus;
                void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 20000));
                void Hold(string file)
                {
                    server.HeldFile = file;
                    server.Held.Reset();
                }

                // At sign-in each game reads its status, and the update centre lists the one behind.
                Until(() => Status() == GameServiceStatus.Updatable && start.Get<IProgressContextManager>().Get(latest).GameServiceStatus == GameServiceStatus.Playable);
                var centre = start.Get<UpdateCenterViewModel>();
                var item = Assert.Single(centre.UpdateCenterItems);
                Assert.Equal((behind, UpdateCenterItemType.Updatable), (item.Context.GameId, item.UpdateCenterItemType));

                // Started there, the game is busy: another update is refused.
                Hold("b.pak");
                centre.StartAllCommand.Execute(null);
                Until(() => File.Exists(Path.Combine(folder, "a.pak")));
                Assert.False(start.Get<IGamePlayManager>().StartUpdateAsync(null, behind, UpdateRequestType.Normal).Result);

                // Paused there, it reads paused; started there again, it resumes.
                centre.PauseCommand.Execute(item);
                Thread.Sleep(500);
                server.Held.Set();
                Until(() => !centre.IsCommandProcessing && Status() == GameServiceStatus.UpdatePaused && item.Context.ServiceStatus == GameServiceStatus.UpdatePaused);
                Hold("c.pak");
                centre.StartCommand.Execute(item);
                Until(() => !centre.IsCommandProcessing && Status() == GameServiceStatus.Updating && item.Context.ServiceStatus == GameServiceStatus.Updating);

                // Cancelled there, the game is still behind and listed.
                centre.CancelCommand.Execute(item);
                Thread.Sleep(500);
                server.Held.Set();
                Until(() => !start.Get<IGameJobPipeline>().Contains(behind) && Status() == GameServiceStatus.Updatable);
                Until(() => !centre.IsCommandProcessing && centre.HasUpdatableItems && centre.UpdateCenterContext == null);
                Assert.Equal(1, start.Get<IUpdateSystem>().GetLocalVersion(start.Get<IPurpleDataManager>().GetGame(behind)));

                // A file that cannot be written fails the update; retried, the game is brought up to
                // date and leaves the update centre.
                var c = Path.Combine(folder, "c.pak");
                File.Delete(c);
                Directory.CreateDirectory(c);
                centre.StartCommand.Execute(item);
                Until(() => Status() == GameServiceStatus.Error && item.Context.ServiceStatus == GameServiceStatus.Error);
                Directory.Delete(c);
                centre.RetryCommand.Execute(item);
                Until(() => Status() == GameServiceStatus.Playable && centre.IsEmpty);
                Assert.Equal(2, start.Get<IUpdateSystem>().GetLocalVersion(start.Get<IPurpleDataManager>().GetGame(behind)));
                Assert.Equal("c", File.ReadAllText(c));
            }
        }
    }
}
