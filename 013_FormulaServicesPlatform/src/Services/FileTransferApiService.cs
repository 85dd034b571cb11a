/*
 * Sends and fetches files over REST through WebApiServiceCore, with a request factory that turns
 * off body serialization. Uploading posts a file part and always deserializes the response, adding
 * error details when the status is unsuccessful. Downloading fetches the body and writes its bytes
 * to a local path, reporting success as a bool.
 */
using System.IO;
using System.Threading.Tasks;
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.Platform.Data;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public sealed class FileTransferApiService : WebApiServiceCore
    {
        private const string FileContentDisposition = "Content-Disposition";
        private const string FileContentType = "application/zip";
        private const string FileHeaderName = "file";

        public FileTransferApiService(string baseUri) : base(baseUri, -1)
        {
        }

        /// <summary>
        /// Returns a TResponse even when the call fails, so callers must inspect its error fields
        /// instead of expecting an exception.
        /// </summary>
        public async Task<TResponse> UploadFileAsync<TResponse>(string uri, string filePath) where TResponse : IErrorResult, new()
        {
            var request = CreateRestRequest(Method.Post, uri, restRequest =>
            {
                // The part is always labelled application/zip, whatever the file holds.
                restRequest.AddFile(FileHeaderName, filePath, FileContentType);
                // Only the bare file name goes into this header, so the local directory path is
                // not sent.
                restRequest.AddHeader(FileContentDisposition, Path.GetFileName(filePath));
            });

            var result = await ExecuteAsync(request, null).ConfigureAwait(false);
            // The body is deserialized before the status check, so a failed call still produces a
            // TResponse to carry the error.
            var apiResult = result.DeserializeOrDefault<TResponse>();

            if (!result.IsSuccessful)
            {
                // On failure, the same body is read again as an error detail and also kept as raw
                // text.
                apiResult.ErrorDetail = result.DeserializeOrDefault<ErrorResultDetail>();
                apiResult.Content = result.Content;
            }

            return apiResult;
        }

        public async Task<bool> DownloadFileAsync(string uri, string filePath)
        {
            var response = await GetAsync(uri).ConfigureAwait(false);

            if (!response.IsSuccessful)
            {
                // A failed response leaves the local file untouched.
                return false;
            }

            // FileMode.Create replaces any existing file at the path, and the whole body is
            // already in memory as RawBytes before the copy.
            using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            using (var reader = new MemoryStream(response.RawBytes))
            {
                await reader.CopyToAsync(fileStream).ConfigureAwait(false);
            }

            return true;
        }

        protected override RestRequest CreateRestRequest(Method method, string resource, System.Action<RestRequest> requestConfig = null)
        {
            // No body format is set, so the file part added later is not serialized; requestConfig
            // runs last and can still change the request.
            var request = new RestRequest(resource, method) { RequestFormat = DataFormat.None };
            requestConfig?.Invoke(request);
            return request;
        }
    }
}
