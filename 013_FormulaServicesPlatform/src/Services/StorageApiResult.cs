/*
 * Pairs the fetched data with an optional error from the API.
 */
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Services
{
    public class StorageApiResult<T> 
    {
        public StorageApiResult(T data, ErrorResult error = null)
        {
            Data = data;
            Error = error;
        }

        public T Data { get; }
        public ErrorResult Error { get; }

        /// <summary>
        /// True only when Error is present and its code equals StorageErrorCode.InvalidBucket; a
        /// null Error gives false through the lifted comparison.
        /// </summary>
        public bool IsInvalidBucket => Error?.Error == (int) StorageErrorCode.InvalidBucket;
    }
}
