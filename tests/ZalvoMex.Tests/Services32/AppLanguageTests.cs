using System.Globalization;
using System.Threading;
using Formula.Domain;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// The language chosen in the settings is the UI's again at the next start.
    /// </summary>
    public class AppLanguageTests
    {
        [Fact]
        public void A_language_chosen_is_the_uis_at_the_next_start()
        {
            var culture = CultureInfo.DefaultThreadCurrentUICulture;
            var threadCulture = Thread.CurrentThread.CurrentUICulture;
            using (var program = new ProgramStart())
            {
                try
                {
                    program.Start().Get<IAppLanguageController>().ChangeLanguage(AppLanguage.ko_KR);
                    CultureInfo.DefaultThreadCurrentUICulture = culture;
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;

                    program.Start();
                    Assert.Equal("ko-KR", CultureInfo.CurrentUICulture.Name);
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentUICulture = culture;
                    Thread.CurrentThread.CurrentUICulture = threadCulture;
                }
            }
        }
    }
}
