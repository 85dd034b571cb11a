using System.Windows;
using System.Windows.Input;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.ThirdPartySignIn;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using ZalvoMex.Views;
using Splat;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Shell window shown during sign-in.
    /// </summary>
    public class SignInShellViewModel : PurpleShellViewModelBase
    {
        private readonly ICommand _exitSignInCommand;
    }
}
