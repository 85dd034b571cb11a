/*
 * Copies the given files and folders into a staging folder under the temp directory, zips that
 * folder with the fastest compression, deletes the staging folder and returns the zip's full path.
 * For a prefix "abc" the staging folder is "<temp>/abc" and the zip is "<temp>/abc_<user
 * name>.zip", so the same prefix and user always map to the same zip path.
 */
namespace Formula.Infrastructure.AWS.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;

    /// <summary>
    /// ファイル圧縮クラス
    /// </summary>
    public static class CompressHelper
    {
        /// <summary>
        /// ファイルリストを圧縮してzipファイルを作成する
        /// </summary>
        /// <param name="prefix">圧縮ファイル名のプレフィックス</param>
        /// <param name="pathList">ファイルリスト</param>
        /// <returns>圧縮ファイルのフルパス</returns>
        /// <exception cref="ArgumentNullException"><paramref name="prefix" /> or <paramref name="pathList" />. is null.</exception>
        public static string CompressZipFile(string prefix, List<string> pathList)
        {
            if (prefix == null)
            {
                throw new ArgumentNullException(nameof(prefix));
            }

            if (pathList == null)
            {
                throw new ArgumentNullException(nameof(pathList));
            }

            var tempPath = Path.GetTempPath();
            var folderName = prefix;
            var zipFileName = Path.Combine(tempPath, prefix + "_" + Environment.UserName + ".zip");
            var path = Path.Combine(tempPath, folderName);
            Directory.CreateDirectory(path);

            // Each entry is handled on its own: a path that does not exist, cannot be read or
            // fails to copy throws into the empty catch and is skipped, so the zip holds only what
            // was copied.
            foreach (var currentPath in pathList)
            {
                try
                {
                    if ((File.GetAttributes(currentPath) & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        var dirInfo = new DirectoryInfo(currentPath);

                        if (dirInfo.Exists)
                        {
                            Directory.CreateDirectory(Path.Combine(path, dirInfo.Name));

                            // Only the folder's top-level files are copied; its subfolders are not
                            // walked.
                            foreach (var info in dirInfo.GetFiles())
                            {
                                // CopyTo does not overwrite, so a name already present in the
                                // staging folder throws and that entry is skipped by the catch.
                                info.CopyTo(Path.Combine(path, dirInfo.Name, info.Name));
                            }
                        }
                    }
                    else
                    {
                        var fileInfo = new FileInfo(currentPath);

                        if (fileInfo.Exists)
                        {
                            fileInfo.CopyTo(Path.Combine(path, fileInfo.Name));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // CreateFromDirectory fails if the target file already exists, so a zip left by an
            // earlier call with the same prefix and user is removed first.
            if (File.Exists(zipFileName))
            {
                File.Delete(zipFileName);
            }

            // Passing true stores entries under the staging folder's name, so archive paths start
            // with the prefix, e.g. "abc/app.log".
            ZipFile.CreateFromDirectory(path, zipFileName, CompressionLevel.Fastest, true);
            Directory.Delete(path, true);
            return zipFileName;
        }
    }
}
