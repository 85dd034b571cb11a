using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using Formula.Updaters;
using NcStsServer;
using Xunit;
using ZalvoMex.Common;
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
        /// the update started from the game's screen (its Update button) and worked on with the
        /// update centre's commands as its view binds them; its end and its failure are toasted.
        /// The stand-in holds a file back until the updater has what a command asked of it.
        /// </summary>
        [Fact]
        public void A_game_behind_the_update_server_is_listed_at_sign_in_updated_from_its_screen_and_paused_resumed_cancelled_and_retried_in_the_update_centre()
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
                server.Files["c.pak"] = new string('c', 3 << 19);
                // As ViewRegistrations registers them.
                start.Start(b =>
                {
                    foreach (var type in new[] { typeof(UpdateCenterViewModel), typeof(GameControlViewModel), typeof(GameProgressViewModel), typeof(MultiPlayViewModel), typeof(GameSettingViewModel) })
                        b.RegisterType(type);
                }).SignIn();
                var log = ProgramLog.Listen();
                GameServiceStatus Status() => start.Get<IProgressContextManager>().Get(behind).GameServiceStatus;
                string Toast() => ((NotificationService)start.Get<INotificationService>()).ToastNotifier?.Notifier?.Title;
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

                // Paused there: once the updater writes down the pause it was given, the held file is
                // let go and the game reads paused.
                void Pause(int times)
                {
                    centre.PauseCommand.Execute(item);
                    Until(() => log.GetEvents().Count(e => e.RenderedMessage.Contains("[Pause][Exit] GameId: " + behind)) == times);
                    server.Held.Set();
                    Until(() => !centre.IsCommandProcessing && Status() == GameServiceStatus.UpdatePaused && item.Context.ServiceStatus == GameServiceStatus.UpdatePaused);
                }

                // Started from the game's screen, which shows the status of the game shown, then
                // paused; started there again, it resumes.
                Hold("b.pak");
                var screen = start.Get<GameControlViewModel>();
                screen.GameId = latest;
                Assert.Equal((GameServiceStatus.Playable, false), (screen.GameProgress.GameServiceStatus, screen.GameProgress.IsUpdating));
                screen.GameId = behind;
                Assert.Equal((GameServiceStatus.Updatable, false), (screen.GameProgress.GameServiceStatus, screen.GameProgress.IsUpdating));
                screen.GameProgress.RequestHandler.Execute(null);
                Until(() => File.Exists(Path.Combine(folder, "a.pak")));
                Pause(1);
                Until(() => screen.GameProgress.GameServiceStatus == GameServiceStatus.UpdatePaused && screen.GameProgress.IsUpdating);
                Hold("c.pak");
                centre.StartCommand.Execute(item);
                Until(() => !centre.IsCommandProcessing && Status() == GameServiceStatus.Updating && item.Context.ServiceStatus == GameServiceStatus.Updating);

                // Paused again and cancelled there, the game is still behind and listed.
                Pause(2);
                centre.CancelCommand.Execute(item);
                Until(() => !start.Get<IGameJobPipeline>().Contains(behind) && Status() == GameServiceStatus.Updatable);
                Until(() => !centre.IsCommandProcessing && centre.HasUpdatableItems && centre.UpdateCenterContext == null);
                Assert.Equal(1, start.Get<IUpdateSystem>().GetLocalVersion(start.Get<IPurpleDataManager>().GetGame(behind)));

                // A file that cannot be written fails the update; retried, the game is brought up to
                // date, its progress at the end with its sizes (1.5 MB of 1.5 MB) on the screen and in
                // the update centre, and leaves the update centre.
                var c = Path.Combine(folder, "c.pak");
                File.Delete(c);
                Directory.CreateDirectory(c);
                var culture = CultureInfo.CurrentUICulture;
                centre.StartCommand.Execute(item);
                Until(() => Status() == GameServiceStatus.Error && item.Context.ServiceStatus == GameServiceStatus.Error && Toast() == LocalizationEx.GetUiString("GameUpdateError", culture));
                Directory.Delete(c);
                centre.RetryCommand.Execute(item);
                var sizes = (1.5.ToString("F2") + " MB", 1.5.ToString("F2") + " MB");
                Until(() => Status() == GameServiceStatus.Playable && centre.IsEmpty && Toast() == LocalizationEx.GetUiString("GameUpdateCompleted", culture)
                            && screen.GameProgress.ProgressContext.Progress == 100 && !screen.GameProgress.IsUpdating
                            && (screen.GameProgress.ProgressContext.DownloadedSizeText, screen.GameProgress.ProgressContext.TotalDownloadSizeText) == sizes
                            && (item.Context.ProgressContext.DownloadedSizeText, item.Context.ProgressContext.TotalDownloadSizeText) == sizes);
                Assert.Equal(2, start.Get<IUpdateSystem>().GetLocalVersion(start.Get<IPurpleDataManager>().GetGame(behind)));
                Assert.Equal(server.Files["c.pak"], File.ReadAllText(c));

                // Notifications turned off stay off at the next start.
                start.Get<INotificationService>().EnableNotification(false);
                Assert.False(start.Start().Get<INotificationService>().Setting.IsEnabled);
            }
        }
    }
}
