/*
 * Creates an INcClient from an ApiGate and a CliGate passed together.
 */
using Formula.Services.Platform.Services;
using ZalvoMex.Services;

namespace ZalvoMex.Infrastructure {
    public interface INcClientFactory {
    
        #region Methods --> Public

        INcClient CreateNcClient(ApiGate apigate, CliGate cliGate);

        #endregion
    }
}
