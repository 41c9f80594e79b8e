using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Threading;
using DalbeRex.Tool.Helpers;
using Xunit;

namespace DalbeRex.Tests.DatabaseManager
{
    /// <summary>
    /// The download of the SQL Server setup against the FTPS stand-in started by tests/run.sh, which
    /// serves /srv/partner-ftps.
    /// </summary>
    public class FtpDownloadTests
    {
        private const string ServedPath = "/srv/partner-ftps";

        [Fact]
        public void ArchiveIsDownloadedAndUnpackedWithItsFolders()
        {
            var archivePath = Path.Combine(ServedPath, "DalbeRexTest.zip");
            File.Delete(archivePath);
            using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                // An explicit folder entry sits beside the file entries, so extraction has to
                // handle entries that are folders rather than files.
                archive.CreateEntry("x64/Setup/");
                foreach (var name in new[] { "setup.exe", "x64/Setup/sqlsetup.dll", "resources/1033/setup.rll" })
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                    {
                        writer.Write("zawartość " + name);
                    }
                }
            }
            var extractPath = Path.Combine(Path.GetTempPath(), "DalbeRexDownload");
            if (Directory.Exists(extractPath))
            {
                Directory.Delete(extractPath, true);
            }
            try
            {
                var ftp = new FtpHelper();
                var actions = new List<FtpHelperAction>();
                ftp.ProgressChanged += (s, a) => actions.Add(a.Action);
                // ftp.Errors serves as the assert message, so a failed download shows the helper's
                // errors.
                Assert.True(ftp.DownloadZipAndExtractToPath(CancellationToken.None, "DalbeRexTest.zip", extractPath, true, true), ftp.Errors);

                Assert.Equal("zawartość setup.exe", File.ReadAllText(Path.Combine(extractPath, "setup.exe")));
                Assert.Equal("zawartość x64/Setup/sqlsetup.dll", File.ReadAllText(Path.Combine(extractPath, "x64", "setup", "sqlsetup.dll")));
                Assert.True(File.Exists(Path.Combine(extractPath, "resources", "1033", "setup.rll")));
                // After the DeletingArchive step, no file named like the folder plus .zip may
                // remain.
                Assert.False(File.Exists(extractPath + ".zip"));
                // Distinct keeps each action at its first occurrence, so an action may repeat, but
                // the first of each must arrive in this order.
                Assert.Equal(new[] { FtpHelperAction.Downloading, FtpHelperAction.WritingToDisk, FtpHelperAction.Extracting, FtpHelperAction.DeletingArchive },
                    actions.Distinct().ToArray());
            }
            finally
            {
                File.Delete(archivePath);
                Directory.Delete(extractPath, true);
            }
        }

        [Fact]
        public void MissingFileEndsInFalseWithTheServerMessage()
        {
            var ftp = new FtpHelper();
            Assert.False(ftp.DownloadZipAndExtractToPath(CancellationToken.None, "Brak.zip", Path.Combine(Path.GetTempPath(), "DalbeRexMissing"), true, true));
            // 550 is the FTP reply for a file that is not available.
            Assert.Contains("550", ftp.Errors);
        }
    }
}
