using System;
using System.IO;
using System.IO.Compression;

namespace obleRix.ZipLib
{
    /// <summary>
    /// Called for each entry as it is packed or unpacked.
    /// </summary>
    public delegate void ZipEntryDelegate(ZipEntryEx entry);

    /// <summary>
    /// An entry of an archive: its name inside the archive (folders separated by '/') and its
    /// file on disk.
    /// </summary>
    public class ZipEntryEx
    {
        private string m_Name;
        private string m_FileName;

        public ZipEntryEx(string name, string fileName)
        {
            m_Name = name;
            m_FileName = fileName;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string FileName
        {
            get { return m_FileName; }
        }
    }

    /// <summary>
    /// Packs folders into zip archives and unpacks them, through System.IO.Compression.
    /// </summary>
    public static class ZipUtil
    {
        /// <summary>
        /// Packs a folder with its subfolders; entries are named relative to the folder. An
        /// existing archive is replaced.
        /// </summary>
        public static void CommpresFolder(string folder, string zipFile, ZipEntryDelegate onEntry)
        {
            Pack(folder, zipFile, "*", SearchOption.AllDirectories, onEntry);
        }

        /// <summary>
        /// Packs the files directly in a folder whose names match the pattern (all files when it
        /// is empty). An existing archive is replaced.
        /// </summary>
        public static void ZipFiles(string folder, string zipFile, string fileFilter, ZipEntryDelegate onEntry)
        {
            Pack(folder, zipFile, string.IsNullOrEmpty(fileFilter) ? "*" : fileFilter, SearchOption.TopDirectoryOnly, onEntry);
        }

        /// <summary>
        /// Unpacks an archive into a folder, replacing files of the same names.
        /// </summary>
        public static void ExtractFolder(string zipFile, string folder, ZipEntryDelegate onEntry)
        {
            string root = Path.GetFullPath(folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                    if (!target.StartsWith(root, StringComparison.Ordinal))
                        throw new IOException("The entry " + entry.FullName + " lies outside the folder.");
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                    if (onEntry != null)
                        onEntry(new ZipEntryEx(entry.FullName, target));
                }
            }
        }

        private static void Pack(string folder, string zipFile, string pattern, SearchOption option, ZipEntryDelegate onEntry)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (File.Exists(zipFile))
                File.Delete(zipFile);
            using (ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(root, pattern, option))
                {
                    string name = file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
                    archive.CreateEntryFromFile(file, name);
                    if (onEntry != null)
                        onEntry(new ZipEntryEx(name, file));
                }
            }
        }
    }
}
