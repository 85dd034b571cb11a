using System.Threading.Tasks;
using Formula.Domain;
using Xunit;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class SignInServiceTests
    {
        [Fact]
        public async Task Closing_the_sign_in_page_ends_the_pending_sign_in_as_canceled()
        {
            using (var start = new ProgramStart().Start())
            {
                var service = start.Get<SubSignInService>();
                var pending = service.SignInAsync(AccountType.None, isStaySignedIn: true);
                Assert.False(pending.IsCompleted);

                service.CloseLogInWebView();
                var result = await pending.Within();

                Assert.True(result.IsCanceled);
                Assert.False(result.IsSuccess);
            }
        }
    }
}
