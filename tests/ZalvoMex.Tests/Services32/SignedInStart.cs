using System;
using System.IO;
using System.Threading;
using Autofac;
using Formula.Services.Platform.Services;
using Microsoft.Win32;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.GameJobs;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// The start after sign-in on the STS stand-in (AppManager, as the sign-in shell runs it), and
    /// one game of GameConfig.json (pod LM) on the update server stand-in, installed with the
    /// stand-in client.
    /// </summary>
    internal static class SignedInStart
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        /// <summary>
        /// Signs the STS stand-in's user ("token-1") in at the CLI gate, runs the start after
        /// sign-in, then the action; the user is forgotten after it.
        /// </summary>
        public static void Run(IContainer c, string userId, Action<MainUser> action)
        {
            Assert.True(c.Resolve<ISignInProvider>().SignInToCliGateAsync("token-1").Result.IsSuccess);
            var mainUser = new MainUser(c.Resolve<IMainUserInfoService>(), c.Resolve<INcClientFactory>().CreateNcClient(c.Resolve<ApiGate>(), c.Resolve<CliGate>()),
                JsonConvert.DeserializeObject<UserInfo>("{\"_userId\":\"" + userId + "\"}"));
            try
            {
                Assert.True(c.Resolve<AppManager>().StartAfterSignInAsync(mainUser).Wait(20000));
                action(mainUser);
            }
            finally
            {
                UserContext.LoadAsync(null).Wait();
            }
        }

        /// <summary>
        /// Writes GameConfig.json with the game (pod LM) on the update server into the config
        /// folder; installed, the game's folder holds the client at the version given.
        /// </summary>
        public static string AddGame(string configDir, string gameId, string updateServerAddress, int? installedVersion)
        {
            File.WriteAllText(Path.Combine(configDir, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'Live', 'updateServerAddress': '" + updateServerAddress +
                "', 'gamePods': [ { 'gamePod': 'LM', 'games': [ { 'gameId': '" + gameId + "', 'gamePod': 'LM', 'gameInstallerType': 'Download' } ] } ] } ] }");
            var folder = Path.Combine(configDir, gameId);
            if (installedVersion != null)
            {
                Directory.CreateDirectory(Path.Combine(folder, "bin64"));
                File.Copy(Path.Combine(GameJobsTests.Programs.Value, "Client.exe"), Path.Combine(folder, "bin64", "Client.exe"));
                File.WriteAllText(Path.Combine(folder, gameId + ".version"), installedVersion.ToString());
                Registry.LocalMachine.CreateSubKey(UninstallPath + gameId).SetValue("InstalledPath", folder);
            }

            return folder;
        }

        public static void RemoveGame(string gameId) => Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + gameId, false);

        /// <summary>
        /// The arguments and folder the stand-in client wrote as it ran (bin64\ran.txt), once it
        /// has; null when it did not run.
        /// </summary>
        public static string WaitForRun(string folder, int milliseconds = 20000)
        {
            var path = Path.Combine(folder, "bin64", "ran.txt");
            string text = null;
            SpinWait.SpinUntil(() =>
            {
                try
                {
                    text = File.Exists(path) ? File.ReadAllText(path) : null;
                }
                catch (IOException)
                {
                }

                return text?.Contains("@") == true;
            }, milliseconds);
            return text?.Contains("@") == true ? text : null;
        }
    }
}
