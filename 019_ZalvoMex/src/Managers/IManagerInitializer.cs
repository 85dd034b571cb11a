/*
 * A single Initialize step, the item type that IManagerReloadHandler.Add collects.
 */
namespace ZalvoMex.Managers;

public interface IManagerInitializer {

    #region Methods --> Public

    void Initialize();

    #endregion
}
