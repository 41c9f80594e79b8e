/*
 * Stores each program's options text in its own file under PathProvider.RootPath; both methods
 * turn failures into return values instead of exceptions.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Quavilor.Shared.Apps
{
    /// <summary>
    /// Saved options text of each program, one file per app named by its number, for example "2.opt".
    /// </summary>
    public class OptionsManager
    {
        private static string GetOptionsPath(ApplicationEnum applicationEnum)
        {
            // Convert.ToByte gives the enum's number, so a value of 2 becomes 2.opt.
            return Path.Combine(PathProvider.RootPath, Convert.ToByte(applicationEnum) + ".opt");
        }

        /// <summary>
        /// "" when nothing was saved yet, null when reading failed.
        /// </summary>
        public async Task<string> GetOptionsAsync(ApplicationEnum applicationEnum)
        {
            try
            {
                var path = GetOptionsPath(applicationEnum);
                if (!File.Exists(path))
                {
                    // An empty string keeps "never saved" apart from a read failure, which returns
                    // null.
                    return string.Empty;
                }
                using (var reader = File.OpenText(path))
                {
                    return await reader.ReadToEndAsync();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<bool> SetOptionsAsync(ApplicationEnum applicationEnum, string options)
        {
            try
            {
                Directory.CreateDirectory(PathProvider.RootPath);
                // With append false the file is replaced, so it then holds exactly options; the
                // folder is created just above because StreamWriter does not create folders.
                using (var writer = new StreamWriter(GetOptionsPath(applicationEnum), false))
                {
                    await writer.WriteAsync(options);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, including folder creation, yields false.
                return false;
            }
        }
    }
}
