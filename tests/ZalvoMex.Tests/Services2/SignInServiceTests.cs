using System.Threading.Tasks;
using Formula.Domain;
using Xunit;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.States;

namespace ZalvoMex.Tests.Services2
{
    public class SignInServiceTests
    {
        [Fact]
        public async Task Closing_the_sign_in_page_ends_the_pending_sign_in_as_canceled()
        {
            var config = Newtonsoft.Json.JsonConvert.DeserializeObject<Formula.Data.Launcher.LauncherAppConfig>("{}");
            var service = new SubSignInService(null, new SignInWebViewController(config), null, null, null, null, null, null, null, null, null, null, config);
            var pending = service.SignInAsync(AccountType.None, isStaySignedIn: true);
            Assert.False(pending.IsCompleted);

            service.CloseLogInWebView();
            var result = await pending.Within();

            Assert.True(result.IsCanceled);
            Assert.False(result.IsSuccess);
        }
    }
}
