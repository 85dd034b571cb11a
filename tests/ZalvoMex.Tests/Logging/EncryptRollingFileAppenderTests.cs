using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Formula.Infrastructure.Logging;
using log4net;
using log4net.Config;
using Xunit;

namespace ZalvoMex.Tests.Logging
{
    // The log4net repository is process-wide, so these run alone.
    [CollectionDefinition(nameof(EncryptRollingFileAppenderTests), DisableParallelization = true)]
    public class Log4NetCollection { }

    [Collection(nameof(EncryptRollingFileAppenderTests))]
    public class EncryptRollingFileAppenderTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "logc-" + Guid.NewGuid().ToString("N"));
        private readonly string _file;
        private readonly log4net.Repository.ILoggerRepository _repository = LogManager.GetRepository(typeof(EncryptRollingFileAppenderTests).Assembly);

        public EncryptRollingFileAppenderTests()
        {
            Directory.CreateDirectory(_directory);
            _file = Path.Combine(_directory, "app.logx");
            var xml = new XmlDocument();
            // The appender is the test logger's alone: the program's loggers, still at work after
            // earlier tests, log to the same repository.
            xml.LoadXml(
                "<log4net><appender name='enc' type='Formula.Infrastructure.Logging.EncryptRollingFileAppender, Formula.Infrastructure.Logging'>" +
                $"<file value='{_file}' /><appendToFile value='true' /><logFileExtension value='.logx' /><serviceNetwork value='Live' />" +
                "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%message%newline' /></layout></appender>" +
                "<logger name='test'><level value='ALL' /><appender-ref ref='enc' /></logger></log4net>");
            _repository.ResetConfiguration();
            XmlConfigurator.Configure(_repository, xml.DocumentElement);
        }

        public void Dispose()
        {
            _repository.Shutdown();
            _repository.ResetConfiguration();
            try { Directory.Delete(_directory, true); } catch { }
        }

        [Fact]
        public void Each_logged_line_is_written_as_fixed_length_encrypted_chunks()
        {
            var logger = LogManager.GetLogger(typeof(EncryptRollingFileAppenderTests).Assembly, "test");
            logger.Info("short");
            logger.Debug("debug lines are dropped");
            logger.Info(new string('x', 100));
            Log4NetHelper.FlushBuffers();

            string[] lines;
            using (var stream = new FileStream(_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                lines = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }

            // UTF-16 text in 86-byte pieces, each a 128-byte RSA block in 172 Base64 characters:
            // 10 bytes make one chunk, 200 bytes make three.
            Assert.Equal(new[] { 172, 516 }, lines.Select(l => l.Length));
            Assert.All(lines, line =>
            {
                for (var i = 0; i < line.Length; i += 172)
                {
                    Assert.Equal(128, Convert.FromBase64String(line.Substring(i, 172)).Length);
                }
            });
            Assert.DoesNotContain("short", lines[0]);
        }

        [Fact]
        public async Task Cleanup_removes_only_old_files_of_the_appender_name_and_extension()
        {
            var old = DateTime.Now.AddDays(-30);
            foreach (var name in new[] { "app.1.logx", "app-2020.logx", "other.logx", "app.old.log", "app.new.logx" })
            {
                var path = Path.Combine(_directory, name);
                File.WriteAllText(path, "x");
                if (name != "app.new.logx")
                {
                    File.SetLastWriteTime(path, old);
                }
            }

            await Log4NetHelper.CleanupLogFileAsync(DateTime.Now.AddDays(-7));

            var left = Directory.GetFiles(_directory).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal);
            Assert.Equal(new[] { "app.logx", "app.new.logx", "app.old.log", "other.logx" }, left);
        }
    }
}
