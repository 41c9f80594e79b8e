using System;
using System.IO;
using Quavilor.Shared;

namespace DalbeRex.Tool.Helpers
{
    /// <summary>
    /// Runtime log of the tool. Neither method throws, so a failed write never breaks the caller.
    /// </summary>
    internal static class Log
    {
        private static readonly object _sync = new object();

        private static string LogFilePath
        {
            get { return PathProvider.GetRuntimeLogPath(ApplicationEnum.QuavilorTool); }
        }

        public static void Dump(Exception ex, string caption)
        {
            try
            {
                lock (_sync)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {caption}{Environment.NewLine}{ex}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
            }
        }

        public static void Clear()
        {
            try
            {
                lock (_sync)
                {
                    if (File.Exists(LogFilePath))
                    {
                        File.WriteAllText(LogFilePath, string.Empty);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
