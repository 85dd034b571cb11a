using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;

namespace ZalvoMex.Services
{
    public partial class AppServiceContainer : IAppServiceContainer
    {
        /// <summary>
        /// Holds the app's API services and handlers.
        /// </summary>
        private readonly IInternetCafeHandlerFactory _internetCafeHandlerFactory;
        private readonly ILogHandler _logHandler;
        private readonly IActivationProcessor<ILogHandler> _logHandlerProcessor;
        private readonly IMapLoggerFactory _mapLoggerFactory;
        private readonly IMobilePushFactory _mobilePushFactory;
        private ApiGate _apiGate;
        private IPurpleOnApiService _purpleOnApiService;
        private IMobilePushHandler _mobilePushHandler;
        private IInternetCafeService _internetCafeService;
        private IInternetCafeHandler _internetCafeHandler;
        private IContiApiService _contiApiService;
        private IPreOrderApiService _preOrderApiService;
        private IChatBotApiService _chatBotApiService;
        private INewPostInquiryApiService _newPostInquiryApiService;
        private IPurplePartnersService _purplePartnersService;
        private ICommunityApiService _communityApiService;
    }
}
