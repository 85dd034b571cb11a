/*
 * Holds one instance of each service backed by the API gate and rebuilds them together. The
 * constructor and Update build the eight gate-based services from one ApiGate, so after Update all
 * of them share the new gate. Cleanup sets the gate and those eight services to null. Their
 * properties then read null until Update runs again.
 */
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;

namespace ZalvoMex.Services
{
    public partial class AppServiceContainer : IAppServiceContainer
    {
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

        public AppServiceContainer(ILogHandler logHandler, ApiGate apiGate)
        {
            _logHandler = logHandler;
            // Construction goes through Update, so the first build and every later refresh create
            // the services the same way.
            Update(apiGate);
        }

        public IPurpleOnApiService PurpleOnApiService => _purpleOnApiService;

        /// <summary>
        /// Null: nothing in the program makes a mobile push handler or an internet cafe handler.
        /// </summary>
        public IMobilePushHandler MobilePushHandler => _mobilePushHandler;

        public IInternetCafeService InternetCafeService => _internetCafeService;

        public IInternetCafeHandler InternetCafeHandler => _internetCafeHandler;

        public IContiApiService ContiApiService => _contiApiService;

        public IPreOrderApiService PreOrderApiService => _preOrderApiService;

        public IChatBotApiService ChatBotApiService => _chatBotApiService;

        public INewPostInquiryApiService NewPostInquiryApiService => _newPostInquiryApiService;

        public IPurplePartnersService PurplePartnersService => _purplePartnersService;

        public ICommunityApiService CommunityApiService => _communityApiService;

        /// <summary>
        /// Creates new instances of the eight gate-based services. References that callers took
        /// earlier keep pointing at the old gate's services.
        /// </summary>
        public void Update(ApiGate apiGate)
        {
            _apiGate = apiGate;
            _purpleOnApiService = new PurpleOnApiService(apiGate);
            _internetCafeService = new InternetCafeService(apiGate);
            _contiApiService = new ContiApiService(apiGate);
            _preOrderApiService = new PreOrderApiService(apiGate);
            _chatBotApiService = new ChatBotApiService(apiGate);
            _newPostInquiryApiService = new NewPostInquiryApiService(apiGate);
            // Only these two services take the log handler: the one from construction, which
            // Update never replaces.
            _purplePartnersService = new PurplePartnersService(apiGate, _logHandler);
            _communityApiService = new CommunityApiService(apiGate, _logHandler);
        }

        public void Cleanup()
        {
            // The log handler and the mobile push and internet cafe handler fields are left as
            // they are, so a later Update(gate) restores the full set.
            _apiGate = null;
            _purpleOnApiService = null;
            _internetCafeService = null;
            _contiApiService = null;
            _preOrderApiService = null;
            _chatBotApiService = null;
            _newPostInquiryApiService = null;
            _purplePartnersService = null;
            _communityApiService = null;
        }

        // Which service hangs on the service region is not in the code: unsupported.
        public void UpdateServiceRegionService() => throw new System.NotSupportedException();
    }
}
