/*
 * Exposes, as getter-only properties, the API services and handlers the launcher uses, among them
 * the internet cafe, pre-order, chat bot, inquiry, partners and community services. Update takes
 * an ApiGate; Cleanup and UpdateServiceRegionService take no arguments and return nothing.
 */
using ZalvoMex.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Services
{
    public interface IAppServiceContainer
    {
        IPurpleOnApiService PurpleOnApiService { get; }

        IMobilePushHandler MobilePushHandler { get; }

        IInternetCafeService InternetCafeService { get; }
        IInternetCafeHandler InternetCafeHandler { get; }

        IContiApiService ContiApiService { get; }

        IPreOrderApiService PreOrderApiService { get; }

        IChatBotApiService ChatBotApiService { get; }
        INewPostInquiryApiService NewPostInquiryApiService { get; }
        IPurplePartnersService PurplePartnersService { get; }

        ICommunityApiService CommunityApiService { get; }

        void Update(ApiGate apiGate);

        void Cleanup();

        void UpdateServiceRegionService();
    }
}
