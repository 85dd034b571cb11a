/*
 * Declares per-game update queries: whether an update, a files-hash check or a language pack
 * refresh is needed, plus the server's service info, parsed game arguments, download info and the
 * installed version.
 */
namespace Formula.Updaters
{
    using Formula.Data.Models;
    using Formula.Updaters.Data;
    using System.Threading.Tasks;

    /// <summary>
    /// Class for interaction with the TinyUpdater
    /// </summary>
    public interface IUpdateSystem
    {
        Task<bool> NeedsUpdateAsync(Game game);

        Task<bool> ValidFilesHashAsync(Game game);

        CompanyServiceInfo GetCompanyServiceInfo(Game game);

        T GetGameArgument<T>(Game game) where T : class;

        /// <summary>
        /// UpdateSystem swallows every error here and reports it as false with a null argument.
        /// </summary>
        bool TryGetGameArgumentInfo<T>(Game game, out T argument) where T : class;

        T GetFullDownloadUrlInfo<T>(Game game) where T : class;

        int GetLocalVersion(Game game);

        Task<bool> NeedsLanguagePakUpdateAsync(Game game);
    }
}
