using System;
using Microsoft.Win32;
using Xunit;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Tests.GameServices
{
    public class GameUninstallRegistryServiceTests
    {
        [Fact]
        public void A_game_is_uninstalling_while_its_uninstall_entry_holds_the_mark()
        {
            var gameId = "g-" + Guid.NewGuid().ToString("N");
            var path = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + gameId;
            var service = new GameUninstallRegistryService();
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(path))
                {
                    Assert.False(service.IsGameUninstalling(gameId));
                    key.SetValue("Uninstalling", "1");
                }

                Assert.True(service.IsGameUninstalling(gameId));
                Assert.False(service.IsGameUninstalling("other"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }

            Assert.Equal(@"C:\Games\Lm\uninst.exe", service.GetPath(@"""C:\Games\Lm\uninst.exe"" /S"));
            Assert.Equal(string.Empty, service.GetPath("no path"));
        }
    }
}
