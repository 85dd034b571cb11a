/*
 * Creates a mobile push handler on top of a given mobile push API service.
 */
using Formula.Services.Platform.Services;
using ZalvoMex.Handlers;

namespace ZalvoMex.Infrastructure {
    public interface IMobilePushFactory {

        #region Methods --> Public

        IMobilePushHandler Create(IMobilePushApiService mobilePushApiService);

        #endregion

    }
}
