using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Formula.Install;
using Formula.Install.Exceptions;
using Formula.Install.Executor;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Install
{
    /// <summary>
    /// The installers are stand-in shell scripts that record their arguments; msiexec is put on PATH
    /// under its Windows names.
    /// </summary>
    public class InstallerExecutorTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "inst-" + Guid.NewGuid().ToString("N"));
        private readonly string _path = Environment.GetEnvironmentVariable("PATH");
        private readonly InstallerExecutorFactory _factory = new InstallerExecutorFactory(ProgramLog.Handler);

        public InstallerExecutorTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bin"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(_dir, "bin") + ":" + _path);
        }

        private string Installer(string name, int exitCode)
        {
            var path = Path.Combine(_dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, $"#!/bin/sh\necho \"$@\" > '{path}.args'\nexit {exitCode}\n");
            Process.Start("chmod", $"+x \"{path}\"").WaitForExit();
            return path;
        }

        private string ArgsOf(string installer) => File.ReadAllText(installer + ".args").Trim();

        [Fact]
        public void The_factory_picks_the_executor_for_each_installer_kind()
        {
            var silent = Installer("is/setup.exe", 0);
            File.WriteAllText(Path.Combine(_dir, "is", "setup.iss"), "szDir=[$PATH]");

            Assert.IsType<MsiInstallerExecutor>(_factory.Create(Installer("game.msi", 0), _dir));
            Assert.IsType<NsisInstallerExecutor>(_factory.Create(Installer("game.exe", 0), _dir));
            Assert.IsType<InstallShieldSilentExecutor>(_factory.Create(silent, "/games/x"));
            Assert.Equal("szDir=/games/x", File.ReadAllText(Path.Combine(_dir, "is", "setup.iss")));
            Assert.Equal(InstallerErrorCode.InstallerNotSupport, Assert.Throws<InstallerException>(() => _factory.Create(Installer("game.zip", 0), _dir)).InstallerErrorCode);
            Assert.Equal(InstallerErrorCode.InstallerNotFound, Assert.Throws<InstallerException>(() => _factory.Create(Path.Combine(_dir, "none.exe"), _dir)).InstallerErrorCode);

            Assert.IsType<InstallShieldUninstallerExecutor>(_factory.Create(@"C:\Program Files (x86)\InstallShield Installation Information\{0A1B-2C3D}\setup.exe -runfromtemp"));
            Assert.Equal(InstallerErrorCode.InstallerNotSupport, Assert.Throws<InstallerException>(() => _factory.Create(@"C:\Games\X\unins000.exe")).InstallerErrorCode);
        }

        [Fact]
        public async Task Msi_and_nsis_installers_run_with_the_command_line_they_build()
        {
            var msiexec = Installer("bin/msiexec.exe", 0);
            var msi = Installer("game.msi", 0);
            var nsis = Installer("game.exe", 0);

            var msiResult = await _factory.Create(msi, _dir).ExecuteAsync("/qn TARGETDIR=/games/x");
            var nsisResult = await _factory.Create(nsis, _dir).ExecuteAsync("/S /D=/games/x");

            Assert.Equal(ExecutionStatus.Success, msiResult.ExecutionStatus);
            Assert.Equal($"msiexec.exe /i \"{msi}\" /qn TARGETDIR=/games/x", msiResult.ExecutorPath);
            Assert.Equal($"/i {msi} /qn TARGETDIR=/games/x", ArgsOf(msiexec));
            Assert.Equal(ExecutionStatus.Success, nsisResult.ExecutionStatus);
            Assert.Equal("/S /D=/games/x", ArgsOf(nsis));
        }

        [Fact]
        public async Task A_failing_exit_code_is_an_error_unless_the_installer_kind_accepts_it()
        {
            var failing = await _factory.Create(Installer("game.exe", 3), _dir).ExecuteAsync("/S");
            var directX = await new DirectXInstallerExecutor(Installer("dxsetup.exe", 3), ProgramLog.Handler).ExecuteAsync("/ignored");
            var visualCpp = Installer("vc_redist.exe", 0);
            var repaired = await new VisualCppInstallerExecutor(visualCpp, ProgramLog.Handler).ExecuteAsync("/ignored");

            Assert.Equal(ExecutionStatus.Error, failing.ExecutionStatus);
            Assert.Equal(3, failing.ExitCode);
            Assert.Equal(ExecutionStatus.Success, directX.ExecutionStatus);
            Assert.Equal(ExecutionStatus.Success, repaired.ExecutionStatus);
            Assert.Equal("/repair /quiet /norestart", ArgsOf(visualCpp));
        }

        [Fact]
        public async Task The_msi_uninstaller_removes_the_product_code_quietly_and_keeps_only_its_hex_digits()
        {
            var msiexec = Installer("bin/MsiExec.exe", 0);

            await _factory.Create("MsiExec.exe /I{0A1B\" & rm x}").ExecuteAsync();
            Assert.Equal("/X {0A1B} /quiet", ArgsOf(msiexec));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", _path);
            Directory.Delete(_dir, true);
        }
    }
}
