using System.IO.Compression;

namespace AZipWrapper
{
    public static class ZipWrapper
    {
        /// <summary>
        /// Extracts every entry of the zip, with its folders, into the given directory.
        /// </summary>
        public static void UnzipDirectory(string directory, string zipFileName)
        {
            ZipFile.ExtractToDirectory(zipFileName, directory);
        }
    }
}
