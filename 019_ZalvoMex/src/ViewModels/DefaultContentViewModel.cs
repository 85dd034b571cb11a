using ZalvoMex.Services;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Home web content view model for a menu entry chosen by MenuId.
    /// </summary>
    public class DefaultContentViewModel : HomeWebContentViewModelBase, IDefaultContentViewModel
    {
        private readonly INavigationViewContext _navigationViewContext;
        private string _menuId;
    }
}
