/*
 * Works with an updated-list file: reads the latest path from it, checks whether it exists, and
 * deletes it. Also sets DalsaNex, deletes old versions, and reports whether the version is latest
 * and whether an update is needed.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IDalsaNexManager
    {
        string GetLatestPurplePathFromUpdatedList();
        void SetDalsaNex(string updatedGameId);
        void SetDalsaNexIfNotExists();
        bool IsLatestVersion();

        bool IsUpdatedListFileExists();

        void DeleteUpdatedListFile();
        void DeleteOldVersionAll();

        Task<bool> GetNeedUpdateAsync();
        void UpdateFlag(bool needBeta);
    }
}
