/*
 * Fetches a ContentsBucket's data, typed by the caller's T and wrapped in StorageApiResult<T>.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Contents;

namespace Formula.Services.Platform.Services
{
    public interface IStorageApiService
    {
        Task<StorageApiResult<T>> GetContentsDataAsync<T>(ContentsBucket contentsBucket);
    }
}
