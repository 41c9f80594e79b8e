/*
 * Copies resources embedded in the executing assembly to disk, either as a single file or as a zip
 * archive that is unpacked into a folder and then deleted. Both methods create the target folder
 * if needed and resolve the manifest name through GetResourceName. They report failure by
 * returning false and storing the exception in LastException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace DalbeRex.Tool.Helpers
{
    internal static class ResourceExtractor
    {
        /// <summary>
        /// Holds the exception from the latest failed call; a successful call does not clear it.
        /// </summary>
        public static Exception LastException { get; private set; }

        /// <summary>
        /// Example: "a.zip" gives "DalbeRex.Tool.Resources.a.zip". It must match the manifest name
        /// exactly, including case.
        /// </summary>
        private static string GetResourceName(string resourceName)
        {
            return $@"DalbeRex.Tool.Resources.{resourceName}";
        }
        
        /// <summary>
        /// A name with no manifest match gives a null stream, so Seek throws and false is returned.
        /// </summary>
        public static bool ExtractResource(string resourceName, string fullPath)
        {
            try
            {
                var folder = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                var assembly = Assembly.GetExecutingAssembly();
                string resPath = GetResourceName(resourceName);
                using (Stream stream = assembly.GetManifestResourceStream(resPath))
                using (FileStream fs = File.Create(fullPath))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.CopyTo(fs);
                }
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
            return true;
        }

        public static bool ExtractResourceAndUnZip(string resourceName, string unzipPath)
        {
            try
            {
                if (!Directory.Exists(unzipPath))
                {
                    Directory.CreateDirectory(unzipPath);
                }
                var assembly = Assembly.GetExecutingAssembly();
                string resPath = GetResourceName(resourceName);
                // The archive is written inside the target folder under the resource name, e.g.
                // "a.zip" in unzipPath, and is deleted only after every entry is extracted.
                string zipFilePath = Path.Combine(unzipPath, resourceName);
                using (Stream stream = assembly.GetManifestResourceStream(resPath))
                using (FileStream fs = File.Create(zipFilePath))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.CopyTo(fs);
                }
                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // ExtractToFile is called without overwrite, so an existing file throws;
                        // the method then returns false and the archive stays on disk.
                        entry.ExtractToFile(Path.Combine(unzipPath, entry.FullName));
                    }
                }
                File.Delete(zipFilePath);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return false;
            }
            return true;
        }
    }
}
