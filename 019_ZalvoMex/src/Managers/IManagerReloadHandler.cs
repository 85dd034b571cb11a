/*
 * Collects IManagerInitializer items through Add and offers a Reload method.
 */
namespace ZalvoMex.Managers {
    public interface IManagerReloadHandler {

        #region Methods --> Public

        void Add(IManagerInitializer initializer);
        void Reload();

        #endregion
    }
}
