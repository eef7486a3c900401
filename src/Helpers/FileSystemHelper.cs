using System;
using System.IO;
using System.Linq;

namespace Evvovel.Core.Helpers
{
    public static class FileSystemHelper
    {
        /// <summary>
        /// Ensures whether a directory exists (creating if neccessary)
        /// </summary>
        /// <param name="filePath">A full qualified directory path</param>
        /// <returns>Returns the original  path if successful</returns>
        public static string EnsureDirectoryExists(string filePath)
        {
            // Null or empty input is returned as is, without touching the file system.
            // Whitespace-only input also passes through unchanged.
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }

            string? folder = filePath;
            if (!string.IsNullOrWhiteSpace(folder))
            {
                if (!Directory.Exists(folder))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(folder);
                }
            }

            return folder ?? filePath;
        }

        /// <summary>
        /// Appends the platform separator when it is missing, and null or empty gives the separator
        /// alone. On Windows "C:\data" becomes "C:\data\". A trailing '/' is not recognised there,
        /// so "a/" becomes "a/\".
        /// </summary>
        public static string GetFolderWithEndingSeperator(string folderPath)
        {
            if (folderPath == null)
            {
                folderPath = string.Empty;
            }

            if (string.IsNullOrEmpty(folderPath))
            {
                return $"{System.IO.Path.DirectorySeparatorChar}";
            }

            if (folderPath.Last() != System.IO.Path.DirectorySeparatorChar)
            {
                return $"{folderPath}{System.IO.Path.DirectorySeparatorChar}";
            }

            return folderPath;
        }

        /// <summary>
        /// Gets a directory path representing an application folder which is local to this machine
        /// </summary>
        /// <returns>A <see cref="System.String"/> representing a full qualified directory path</returns>
        public static string GetLocalFolder()
        {
            // Fallback order is per-user local data, then machine-wide data, then roaming user
            // data, then the temp folder. GetFolderPath returns an empty string where a folder is
            // unavailable.
            string? folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            if (string.IsNullOrEmpty(folder))
            {
                folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            }

            if (string.IsNullOrEmpty(folder))
            {
                folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            }

            if (string.IsNullOrEmpty(folder))
            {
                folder = System.IO.Path.GetTempPath();
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new System.IO.DirectoryNotFoundException("A local folder path could not be found.");
            }

            return folder;
        }

        /// <summary>
        /// Gets a directory path representing an application folder which is local to this machine (NOTE: This will ENSURE the sub folder exists)
        /// </summary>
        /// <param name="subfolderName">The name of the sub folder to be included</param>
        /// <returns>A <see cref="System.String"/> representing a full qualified directory path</returns>
        public static string GetLocalFolder(string subfolderName)
        {
            string localFolder = GetLocalFolder();
            // An empty name returns the base folder without creating anything.
            if (string.IsNullOrEmpty(subfolderName))
            {
                return localFolder;
            }

            // If subfolderName is rooted, Path.Combine discards localFolder, and the rooted path
            // is the one created.
            string folder = System.IO.Path.Combine(localFolder, subfolderName);
            EnsureDirectoryExists(folder);
            return folder;
        }

        /// <summary>
        /// Checks to see if a filename only is valid
        /// </summary>
        /// <param name="fileName">The file name to check (not including path)</param>
        /// <returns>True if finename is valid, otherwise false</returns>
        public static bool IsValidFileName(string fileName)
        {
            // Null, empty and whitespace-only names are invalid. Beyond that only the characters
            // are checked, not the length or reserved names.
            if (fileName == null)
            {
                fileName = string.Empty;
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }

            var invalidChars = System.IO.Path.GetInvalidFileNameChars();
            return fileName.IndexOfAny(invalidChars) == -1;
        }
    }
}
