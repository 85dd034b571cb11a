using System;
using System.IO;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.SignIn
{
    /// <summary>
    /// The launcher's DalsaNex.ini target switching, with the collaborators the program gives it,
    /// on a temp install folder.
    /// </summary>
    public class DalsaNexManagerTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dalsanex-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        private void WriteUpdatedList(params string[] versions)
        {
            var lines = new string[versions.Length + 1];
            for (var i = 0; i < versions.Length; i++)
                lines[i] = Path.Combine(versions[i], "Purple.exe");
            lines[versions.Length] = Path.Combine("9.9.9.9", "Res.dat");
            File.WriteAllLines(Path.Combine(_dir, "UpdatedList.dat"), lines);
        }

        private string[] Ini() => File.ReadAllLines(Path.Combine(_dir, "DalsaNex.ini"));

        [Fact]
        public void Beta_flag_moves_the_beta_targets_to_the_newest_updated_launcher_and_keeps_the_old_one()
        {
            var manager = new DalsaNexManager(_dir, ProgramLog.Handler, new MaintenanceHandler());

            manager.UpdateFlag(true);
            WriteUpdatedList("0.1.0.9", "0.1.0.10", "0.1.0.2");
            manager.SetDalsaNex("PURPLE");
            WriteUpdatedList("0.2.0.1");
            manager.SetDalsaNex("PURPLE");

            Assert.Equal(new[] { "[Target]", "OldBetaTarget=" + Path.Combine(_dir, "0.1.0.10"), "NewBetaTarget=" + Path.Combine(_dir, "0.2.0.1"), "Flag=Beta" }, Ini());

            manager.UpdateFlag(false);
            manager.SetDalsaNex("PURPLE");

            Assert.Contains("Flag=", Ini());
            Assert.Contains("NewTarget=" + Path.Combine(_dir, "0.2.0.1"), Ini());
            Assert.DoesNotContain(Ini(), l => l.StartsWith("OldTarget="));
        }
    }
}
