namespace Mokrea
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// State shared by the forms: the settings and the lists of the running transfer.
    /// </summary>
    internal class Def
    {
        public static Config config = new Config();
        public static List<FileInfo> FlLst = new List<FileInfo>();
        public static List<FileInfo> CpFlLst = new List<FileInfo>();
        public static long FileAddedSizeSum = 0;
        public static long FileCopiedSizeSum = 0;
        public const double BytesInMega = 1048576;

        /// <summary>
        /// Returns "folder - name" for a file: the name of its folder, " - ", its name.
        /// </summary>
        public static string LastDirectoryConcatFilename(string fullName)
        {
            return Path.GetFileName(Path.GetDirectoryName(fullName)) + " - " + Path.GetFileName(fullName);
        }
    }
}
