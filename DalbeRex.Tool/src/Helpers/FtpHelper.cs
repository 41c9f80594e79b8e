/*
 * Downloads files from a partner FTP server over explicit TLS. It can save one remote file as-is,
 * or fetch a zip archive, unpack it under a folder and delete the archive. Each public download
 * first sends a file-size request and then a download request, both built by getFtpWebRequest,
 * which also installs the certificate check for the whole process. The size feeds the
 * ProgressChanged events raised while bytes are copied. Exceptions are caught, logged and added to
 * Errors, and both an exception and a cancellation make the method return false.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using DalbeRex.Tool.Views.DatabaseManager.Logic;

namespace DalbeRex.Tool.Helpers
{
    public class FtpHelper
    {
        /// <summary>
        /// The server address comes from the PartnerFtpUrl app setting, with a fixed address used
        /// when that key is absent. The requested path is appended to it after a slash.
        /// </summary>
        private readonly string _ftpUrl = System.Configuration.ConfigurationManager.AppSettings["PartnerFtpUrl"] ?? "ftp://203.0.113.10/";
        private readonly string _ftpUserName = "ftp-partner";
        private readonly string _ftpPwd = "<FTP_PASSWORD>";
        /// <summary>
        /// The subject must match the certificate's Subject string exactly, including case and the
        /// order of its parts.
        /// </summary>
        private readonly string _ftpCertSubj = "CN=*.files.example";
        private readonly string _ftpCertSerial = "00";

        /// <summary>
        /// Holds exception messages from failed downloads, joined with no separator between them.
        /// It starts as null and is never cleared, so one instance keeps messages from every
        /// earlier failure.
        /// </summary>
        public string Errors { get; private set; }

        /// <summary>
        /// Accepts the server certificate only if its subject matches _ftpCertSubj, it has not
        /// expired, and the only policy error, if any, is a host-name mismatch. Every rejection
        /// shows a modal message box, so this callback blocks its thread until the user closes the
        /// box.
        /// </summary>
        private bool ServicePointManager_ServerCertificateValidationCallback(object sender,
            X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool subj, ser, notafter, chainOk, result = false;
            string _cerErrors = string.Empty;

            string issuer = string.Empty, subject = string.Empty, thumbprint = string.Empty, serial = string.Empty;
            DateTime validDate = DateTime.MinValue;

            try
            {
                X509Certificate2 cert2 = new X509Certificate2(certificate);
                issuer = cert2.Issuer;
                subject = cert2.Subject;
                thumbprint = cert2.Thumbprint;
                serial = cert2.SerialNumber.ToLower();
                validDate = cert2.NotAfter;

                subj = cert2.Subject == _ftpCertSubj;
                ser = cert2.SerialNumber == _ftpCertSerial;
                notafter = cert2.NotAfter >= System.DateTime.Now;
                // Masks out only the name-mismatch flag, so a chain error or a missing certificate
                // still rejects. For example, NameMismatch alone gives true, but NameMismatch
                // together with ChainErrors gives false.
                chainOk = (sslPolicyErrors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.None;

                // The serial comparison is not part of this result; a serial difference is listed
                // in the message only when another check has already failed.
                result = subj && notafter && chainOk;
            }
            catch (Exception er)
            {
                _cerErrors = "Błąd sprawdzania certyfikatu : " + Environment.NewLine +
                    "SSlPolicyErrors: " + sslPolicyErrors.ToString() + Environment.NewLine +
                    "Message: " + er.Message;
                infoMsg("Błąd sprawdzania certyfikatu : ", _cerErrors, MessageBoxIcon.Error);
                // Any exception while reading the certificate rejects it, so the flags below are
                // never read unassigned.
                return false;
            }
            if (!result)
            {
                _cerErrors = "Klient nie autoryzuje certyfikatu" + Environment.NewLine +
                    "SSlPolicyErrors: " + sslPolicyErrors.ToString() + Environment.NewLine +
                    "Niezgodności: " + Environment.NewLine;
                if (!subj)
                {
                    _cerErrors += "Subject: " + subject + Environment.NewLine;
                }
                if (!ser)
                {
                    _cerErrors += "Serial: " + serial + Environment.NewLine;
                }
                if (!notafter)
                {
                    _cerErrors += "NotAfter: " + validDate.ToString() + "(vs system = " + System.DateTime.Now.ToString() + ")";
                }
                infoMsg("Klient nie autoryzuje certyfikatu", _cerErrors, MessageBoxIcon.Error);
                return false;
            }
            // In diagnostic mode an accepted certificate is also shown in a dialog, which pauses
            // every TLS handshake on this thread until the user closes it.
            if (Options.DiagnosticMode)
            {
                _cerErrors = "Certyfikat jest autoryzowany przez klienta" + Environment.NewLine +
                    "SSlPolicyErrors: " + sslPolicyErrors.ToString() + Environment.NewLine +
                    "Issuer: " + issuer + Environment.NewLine +
                    "Subject: " + subject + Environment.NewLine +
                    "Thumbprint: " + thumbprint + Environment.NewLine +
                    "Serial: " + serial + Environment.NewLine +
                    "NotAfter: " + validDate.ToString() + "(vs system = " + System.DateTime.Now.ToString() + ")";
                infoMsg("Informacje o certyfikacie", _cerErrors, MessageBoxIcon.Information);
            }
            return result;
        }

        /// <summary>
        /// Reads a stream to its end into an array that is exactly the length of the data. When the
        /// buffer fills, it reads one more byte to check for more data before doubling the buffer.
        /// An empty stream returns a zero-length array.
        /// </summary>
        private byte[] ReadToEnd(System.IO.Stream stream)
        {
            byte[] buffer = new byte[4096];
            int totalReadBytesCount = 0;
            int readBytes;
            while ((readBytes = stream.Read(buffer, totalReadBytesCount, buffer.Length - totalReadBytesCount)) > 0)
            {
                totalReadBytesCount += readBytes;

                if (totalReadBytesCount == buffer.Length)
                {
                    // Example: after 4096 bytes, a probe byte 'x' means the buffer grows to 8192
                    // bytes, 'x' is stored at index 4096, and the count becomes 4097. A probe
                    // result of -1 ends the read with no reallocation.
                    int nextByte = stream.ReadByte();
                    if (nextByte != -1)
                    {
                        byte[] temp = new byte[buffer.Length * 2];
                        Buffer.BlockCopy(buffer, 0, temp, 0, buffer.Length);
                        Buffer.SetByte(temp, totalReadBytesCount, (byte)nextByte);
                        buffer = temp;
                        totalReadBytesCount++;
                    }
                }
            }

            byte[] result = buffer;
            // The data is copied only when the count is below the buffer length. If the data
            // exactly filled the buffer, the buffer itself is returned.
            if (buffer.Length != totalReadBytesCount)
            {
                result = new byte[totalReadBytesCount];
                Buffer.BlockCopy(buffer, 0, result, 0, totalReadBytesCount);
            }
            return result;
        }

        private void infoMsg(string caption, string msg, MessageBoxIcon icon)
        {
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, icon);
        }

        private void appendError(Exception ex)
        {
            // Log.Dump receives the whole exception, while Errors keeps only its message.
            Errors += ex.Message;
            Log.Dump(ex, string.Empty);
        }

        /// <summary>
        /// Builds a binary-mode FTPS request that logs in with the fixed credentials. The
        /// certificate callback and the TLS 1.2 setting are static ServicePointManager members, so
        /// setting them here affects every later TLS connection in the process, not just this
        /// request.
        /// </summary>
        private FtpWebRequest getFtpWebRequest(string ftpFilePath, bool usePassive, bool keepAlive)
        {
            //https://stackoverflow.com/questions/42443927/ftps-pclient-and-csproxy-certificate-verification-results-in-certificate-becaus
            //https://docs.microsoft.com/en-us/dotnet/api/system.net.ftplib.ftpwebrequest.enablessl?view=netframework-4.7.1
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(this._ftpUrl + "/" + ftpFilePath);
            request.Credentials = new NetworkCredential(this._ftpUserName, this._ftpPwd);
            // EnableSsl makes the client switch the control connection to TLS before it logs in,
            // so the certificate callback runs before any credentials are sent.
            request.EnableSsl = true;

            request.UseBinary = true;
            request.UsePassive = usePassive;
            request.KeepAlive = keepAlive;

            //confirms whether to accept a certificate or not with the method in a callback
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ServicePointManager_ServerCertificateValidationCallback);
            //ServicePointManager requires TLS 1.1 or greater (not always set by default)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            return request;
        }

        /// <summary>
        /// Saves one remote file to a local path, creating or truncating that file. The local
        /// folder must already exist, because File.Create does not create folders. It returns true
        /// only after the whole stream has been written.
        /// </summary>
        public bool DownloadFile(CancellationToken ct, string ftpSourceFilePath, string localDestinationFilePath, bool usePassive, bool keepAlive)
        {
            try
            {
                // A size request is sent first because the download response gives no total length
                // for the progress events. The request is not reused because an FtpWebRequest can
                // be sent only once.
                var sizeRequest = getFtpWebRequest(ftpSourceFilePath, usePassive, keepAlive);
                sizeRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                long size;
                using (var sizeResponse = sizeRequest.GetResponse())
                {
                    size = sizeResponse.ContentLength;
                }

                var request = getFtpWebRequest(ftpSourceFilePath, usePassive, keepAlive);
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                using (var stream = request.GetResponse().GetResponseStream())
                {
                    using (var fs = System.IO.File.Create(localDestinationFilePath))
                    {
                        byte[] buffer = new byte[10240];
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Cancellation is checked after each read but before the write.
                            // Returning here closes both streams and leaves a partial local file.
                            if (ct.IsCancellationRequested)
                            {
                                return false;
                            }

                            fs.Write(buffer, 0, read);
                            // Progress is raised once for each chunk of up to 10240 bytes, on the
                            // downloading thread.
                            fireProgress(FtpHelperAction.Downloading, fs.Position, size);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                appendError(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes one archive entry to the given path, creating its folder if needed. Entries of
        /// zero length are skipped, which covers folder entries and empty files. When overwrite is
        /// false and the file exists, ExtractToFile throws.
        /// </summary>
        private void extractFile(string fileFullPath, ZipArchiveEntry entry, bool overwrite)
        {
            if (entry.Length == 0)
            {
                return;
            }
            if (overwrite && File.Exists(fileFullPath))
            {
                File.Delete(fileFullPath);
            }
            string extractDir = Path.GetDirectoryName(fileFullPath);

            if (!Directory.Exists(extractDir))
            {
                Directory.CreateDirectory(extractDir);
            }

            entry.ExtractToFile(fileFullPath);
        }

        /// <summary>
        /// Handlers run synchronously on the thread doing the download, so a slow handler slows the
        /// transfer.
        /// </summary>
        public event EventHandler<FtpHelperProgressEventArgs> ProgressChanged;

        private void fireProgress(FtpHelperAction action, long currentLenght, long totalLenght)
        {
            this.ProgressChanged?.Invoke(this, new FtpHelperProgressEventArgs(action, currentLenght, totalLenght));
        }

        /// <summary>
        /// Downloads a zip archive next to the target folder, extracts it into that folder, and
        /// then deletes the archive. Files that already exist are replaced.
        /// </summary>
        public bool DownloadZipAndExtractToPath(CancellationToken ct, string ftpSourceFilePath, string localDestinationExtractPath,
            bool usePassive, bool keepAlive)
        {
            try
            {
                var sizeRequest = getFtpWebRequest(ftpSourceFilePath, usePassive, keepAlive);
                sizeRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                long size;
                using (var sizeResponse = sizeRequest.GetResponse())
                {
                    size = sizeResponse.ContentLength;
                }

                var request = getFtpWebRequest(ftpSourceFilePath, usePassive, keepAlive);
                request.Method = WebRequestMethods.Ftp.DownloadFile;

                // Example: "C:\data\pkg" gives the archive "C:\data\pkg.zip", and "C:\data" is
                // created if it is missing.
                string destFilePath = localDestinationExtractPath +
                    ".zip";
                string dir = Path.GetDirectoryName(destFilePath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (var stream = request.GetResponse().GetResponseStream())
                {
                    using (var fs = System.IO.File.Create(destFilePath))
                    {
                        byte[] buffer = new byte[10240];
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (ct.IsCancellationRequested)
                            {
                                return false;
                            }

                            fs.Write(buffer, 0, read);
                            fireProgress(FtpHelperAction.Downloading, fs.Position, size);
                        }
                        // The fixed values 1 of 2 only signal the switch from downloading to
                        // extracting; they do not measure any work.
                        fireProgress(FtpHelperAction.WritingToDisk, 1, 2);
                        // The archive is read from the same read/write stream that was just
                        // written. ZipArchive seeks to the archive's central directory, so the
                        // position left at the end of the file does not matter.
                        using (var archive = new ZipArchive(fs, ZipArchiveMode.Read))
                        {
                            int total = archive.Entries.Count;
                            int i = 0;
                            foreach (ZipArchiveEntry entry in archive.Entries)
                            {
                                // The index is reported before each entry is extracted, so the
                                // last event shows total-1 of total.
                                fireProgress(FtpHelperAction.Extracting, i, total);
                                // ZipArchiveEntry.FullName holds the entry's path inside the
                                // archive, so its folders are kept under localDestinationExtractPath.
                                var entryDir = Path.GetDirectoryName(entry.FullName).ToLower();
                                var entryFileName = Path.GetFileName(entry.FullName);
                                // Only the folder part is lower-cased. "Sub/Dir/File.TXT" gives
                                // "sub\dir\File.TXT" under the target, and a root entry gives an
                                // empty folder part, so it lands directly in the target.
                                var entryFilePath = Path.Combine(localDestinationExtractPath, entryDir, entryFileName);

                                extractFile(entryFilePath, entry, true);
                                i++;
                            }
                        }
                    }
                }
                fireProgress(FtpHelperAction.DeletingArchive, 1, 1);
                // The archive is deleted after its streams are closed and a two-second pause. A
                // cancelled or failed run returns before this step and leaves the archive in
                // place.
                System.Threading.Thread.Sleep(2000);
                System.IO.File.Delete(destFilePath);
                return true;
            }
            catch (Exception ex)
            {
                appendError(ex);
                return false;
            }
        }
    }
}
