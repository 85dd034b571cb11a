/*
 * Abstracts the creation of ApiGate and CliGate objects, with one method for each.
 */
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure {
    public interface IGateFactory {

        #region Methods --> Public

        ApiGate CreateApiGate();

        CliGate CreateCliGate();

        #endregion

    }
}
