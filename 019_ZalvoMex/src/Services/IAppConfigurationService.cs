/*
 * A string key-value configuration store with save, read and deletion of the whole configuration.
 */
namespace ZalvoMex.Services
{
    public interface IAppConfigurationService
    {
        void Save(string key, string value);

        string Get(string key);

        void DeleteConfiguration();
    }
}
