/*
 * Fetches one content object from storage and deserializes it. StorageUriBuilder builds the URI
 * from a ContentsBucket, ApiGate returns a ContentData wrapper, and Json.NET parses the wrapper's
 * string Value into T.
 */
using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data.Contents;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Services;
using Newtonsoft.Json;
using Splat;

namespace Formula.Services.Platform.Services
{
    public class StorageApiService : IStorageApiService
    {
        private readonly ApiGate _apiGate;
        private readonly ILogger _logger;

        public StorageApiService(ApiGate apiGate, ILogger logger)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// There are three outcomes: a result with data on success; a result with default data and
        /// the ApiGate error on ApiGateException; and null when the response is null or any other
        /// exception is logged.
        /// </summary>
        public async Task<StorageApiResult<T>> GetContentsDataAsync<T>(ContentsBucket contentsBucket)
        {
            try
            {
                var uri = new StorageUriBuilder()
                    .SetBucket(contentsBucket)
                    .GetObejctsUri();

                // This is thrown inside the try, so it lands in the general catch, gets logged,
                // and the method returns null.
                if (string.IsNullOrEmpty(uri)) throw new NullReferenceException("uri");

                var data = await _apiGate.GetAsync<ContentData<T>>(uri).ConfigureAwait(false);
                if (data == null) return null;

                var result = JsonConvert.DeserializeObject<T>(data.Value);
                return new StorageApiResult<T>(result);
            }
            catch (ApiGateException ex)
            {
                _logger.Write(ex, nameof(GetContentsDataAsync), LogLevel.Error);
                return new StorageApiResult<T>(default, ex.Result);
            }
            catch (Exception e)
            {
                _logger.Write(e, nameof(GetContentsDataAsync), LogLevel.Error);
            }

            return null;
        }
    }
}
