/*
 * Thin file-system helpers that mostly swallow exceptions and report failure through a bool, an
 * empty list or nothing at all. The pattern-based DeleteDirectory removes every file whose full
 * path fails a keep regex, then calls DeleteEmptyDirectory to prune emptied subfolders while
 * leaving the root folder in place. The remaining helpers build paths under special folders, copy
 * directory trees and compute relative paths through Uri.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Formula.Core.Helpers
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// Returns true when the directory already exists or was created, and false on any
        /// exception such as an invalid path or denied access.
        /// </summary>
        public static bool CreateDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                // ignored
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any failure, such as a locked file or a non-empty directory when recursive is false, is
        /// silently ignored.
        /// </summary>
        public static void DeleteDirectory(string path, bool recursive = true)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, recursive);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        // Files matching the regex keepFilePattern are kept, ex) ".*\.dll$" -> keep all dll
        public static IList<string> DeleteDirectory(string path, string keepFilePattern)
        {
            // Collects the full paths of kept files for the caller; a file that fails to delete
            // stays on disk and is not listed.
            var excludeFullPath = new List<string>();

            try
            {
                // The regex is matched against each full path, ignoring case, so ".*\.dll$" keeps
                // "C:\app\sub\A.DLL"; an invalid pattern or a missing path is caught and yields an
                // empty list.
                var keepFilepathRegex = new Regex(keepFilePattern, RegexOptions.IgnoreCase);
                var filenames = Directory.GetFiles(path, "*", SearchOption.AllDirectories);

                foreach (var filename in filenames)
                {
                    if (keepFilepathRegex.IsMatch(filename))
                    {
                        excludeFullPath.Add(filename);
                    }
                    else
                    {
                        try
                        {
                            File.Delete(filename);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }
                }

                DeleteEmptyDirectory(path);
            }
            catch (Exception)
            {
                // ignored
            }

            return excludeFullPath;
        }

        public static void DeleteEmptyDirectory(string path)
        {
            // Subdirectory search
            foreach (var directoryPath in Directory.GetDirectories(path))
            {
                // Children are pruned first, so nested empty folders collapse in one pass: with
                // a\b and b empty, b is removed, then a is found empty and removed. The path
                // passed in is never deleted itself, and GetDirectories is unguarded, so a missing
                // path throws to the caller.
                DeleteEmptyDirectory(directoryPath);
                if (!Directory.EnumerateFileSystemEntries(directoryPath).Any())
                {
                    try
                    {
                        Directory.Delete(directoryPath);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }
        }


        public static bool CreateDirectoryWithFile(string path)
        {
            try
            {
                var dirPath = Path.GetDirectoryName(path);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // File.Create truncates an existing file to zero length, and Close releases the
                // handle at once. A bare file name has an empty directory part, which
                // Directory.CreateDirectory rejects, so that case returns false.
                File.Create(path).Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static string GetExecutingLocation()
        {
            // Gives the directory of the assembly that contains this helper, which need not be the
            // process executable.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetExecutingFullName()
        {
            // Returns the first command-line element, by convention the path of the running
            // program.
            return Environment.GetCommandLineArgs()[0];
        }

        /// <summary>
        /// Copies files into destDirName, overwriting same-named files, and recurses into
        /// subfolders only when copySubDirs is true. A missing source returns without error, while
        /// other IO errors propagate.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                return;
            }

            // If the destination directory does not exist, create it
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them into the new directory
            var files = dir.GetFiles();
            foreach (var file in files)
            {
                var temp = Path.Combine(destDirName, file.Name);
                file.CopyTo(temp, true);
            }

            // If copying subdirectories, call the method recursively to copy the subdirectories and files.
            if (copySubDirs)
            {
                var dirs = dir.GetDirectories();
                foreach (var subdir in dirs)
                {
                    var temp = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temp, copySubDirs);
                }
            }
        }

        public static bool IsValidPath(string path)
        {
            try
            {
                // Only checks that Path.GetFullPath accepts the string; whether the path exists is
                // not checked.
                Path.GetFullPath(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetAppDataPath(params string[] paths)
        {
            return GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData, paths);
        }

        public static string GetLocalAppDataPath(params string[] paths)
        {
            return GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData, paths);
        }

        public static string GetSpecialFolderPath(Environment.SpecialFolder specialFolder, params string[] paths)
        {
            var specialFolderPath = Environment.GetFolderPath(specialFolder);
            if (paths.Length == 0)
            {
                return specialFolderPath;
            }

            // Path.Combine discards earlier parts when a later segment is rooted; ("A", "B") gives
            // "<folder>\A\B".
            return Path.Combine(specialFolderPath, Path.Combine(paths));
        }

        public static string GetRelativePath(string baseDirectoryPath, string targetPath)
        {
            if (string.IsNullOrEmpty(baseDirectoryPath))
            {
                throw new ArgumentNullException(nameof(baseDirectoryPath));
            }

            if (string.IsNullOrEmpty(targetPath))
            {
                throw new ArgumentNullException(nameof(targetPath));
            }

            // The trailing separator makes Uri treat the base as a directory, because otherwise
            // MakeRelativeUri resolves against its parent. With base "C:\app" and target
            // "C:\app\data\x.txt", the result is "data/x.txt", which becomes "data\x.txt" after
            // unescaping and separator replacement.
            var baseDirectory = new Uri(AppendDirectorySeparatorChar(baseDirectoryPath));
            var rootDirectory = new Uri(targetPath);
            return Uri.UnescapeDataString(baseDirectory.MakeRelativeUri(rootDirectory).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        private static string AppendDirectorySeparatorChar(string path)
        {
            // Paths that have an extension or already end with the separator are returned
            // unchanged.
            return !Path.HasExtension(path) && !path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? $"{path}{Path.DirectorySeparatorChar}" : path;
        }
    }
}
