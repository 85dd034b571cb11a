using System;
using System.IO;
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Download entry points; the string and Uri overloads of the in-memory download do the same
    /// work.
    /// </summary>
    public interface IDownloadService
    {
        /// <summary>
        /// Returns false rather than throwing when the download does not complete.
        /// </summary>
        Task<bool> DownloadFileAsync(string downloadUri, string installPath);

        /// <summary>
        /// Returns the path of the saved file.
        /// </summary>
        Task<string> DownloadFileToDirectoryAsync(string downloadUri, string installDirectoryPath);

        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        Task<MemoryStream> DownloadFileToMemoryAsync(string downloadUri);

        Task<MemoryStream> DownloadFileToMemoryAsync(Uri downloadUri);

        /// <summary>
        /// Where a downloaded image of the category is kept.
        /// </summary>
        string GetImageFullPath(ContentCategory contentCategory, string imageName);

        /// <summary>
        /// Returns false rather than throwing when the file cannot be deleted.
        /// </summary>
        bool TryDeleteFile(string path);
    }
}
