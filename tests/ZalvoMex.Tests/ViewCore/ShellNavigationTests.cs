using Formula.View.Core;
using ReactiveUI;
using Xunit;

namespace ZalvoMex.Tests.ViewCore
{
    public class ShellNavigationTests
    {
        [Fact]
        public void Shell_navigates_forward_back_and_clears_its_stack()
        {
            var shell = new ShellViewModelBase();
            var first = new Page(shell);
            var second = new Page(shell);

            shell.Navigate(first);
            shell.Navigate(second);
            Assert.Same(second, shell.Router.GetCurrentViewModel());

            shell.NavigateBack();
            Assert.Same(first, shell.Router.GetCurrentViewModel());

            shell.Clear();
            Assert.Empty(shell.Router.NavigationStack);
        }

        private sealed class Page : RoutableViewModelBase
        {
            public Page(IScreen hostScreen) : base(hostScreen)
            {
            }
        }
    }
}
