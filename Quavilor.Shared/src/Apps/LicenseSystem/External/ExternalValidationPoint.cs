/*
 * Talks to the licence service with JSON bodies over HTTP and installs the distributions it
 * grants. PerformLogic posts the token's identifiers to the validation action, then, for each
 * distribution in the answer, downloads a zip, extracts it into the install path and records its
 * number and version in Result.Requests. SetVersionInfo later posts those recorded requests to the
 * versions action, so without a PerformLogic run first it reports an empty list. Every request
 * except the downloads goes through PostAsync. Progress and outcomes reach the client through
 * SetPrompt, and failure reasons go into Error.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Quavilor.Shared.Apps.Tools;
using Quavilor.Shared.Model;

namespace Quavilor.Shared.Apps.LicenseSystem.External
{
    /// <summary>
    /// Validates the activation token with the licence service and downloads the distributions it
    /// grants. The service's address is the appSettings value LicenseServiceUrl.
    /// </summary>
    public class ExternalValidationPoint
    {
        private readonly ApplicationEnum _application;
        private readonly LicenseActivationToken _token;
        /// <summary>
        /// Receives every status prompt from PerformLogic and DownloadAsync.
        /// </summary>
        private readonly IExternalValidationClient _client;

        /// <summary>
        /// PerformLogic sets it only when a run fails and does not clear it, since it resets Result
        /// but not Error.
        /// </summary>
        public string Error { get; private set; } = string.Empty;
        /// <summary>
        /// PerformLogic replaces it on each call, and SetVersionInfo sends its Requests.
        /// </summary>
        public ExternalValidationResult Result { get; private set; } = new ExternalValidationResult();

        /// <summary>
        /// QuavilorBaseLogicProvider.CreateValidationPoint calls this only with a token that exists
        /// and has not expired.
        /// </summary>
        internal ExternalValidationPoint(ApplicationEnum application, LicenseActivationToken token, IExternalValidationClient client)
        {
            _application = application;
            _token = token;
            _client = client;
        }

        /// <summary>
        /// Read again on every call, with a built-in address used when the appSettings key is
        /// missing; trailing slashes are trimmed so that "/" + action gives exactly one separator.
        /// </summary>
        private static string ServiceUrl
        {
            get
            {
                return (ConfigurationManager.AppSettings["LicenseServiceUrl"] ?? "https://quavilor.service.example").TrimEnd('/');
            }
        }

        /// <summary>
        /// Serializes request to JSON, posts it to ServiceUrl/action and parses the body as a
        /// ServiceAnswer without checking the HTTP status; network failures surface as exceptions
        /// to the caller.
        /// </summary>
        private async Task<ServiceAnswer> PostAsync(string action, object request)
        {
            string json = string.Empty;
            ObjectSerializers.WriteToString(ref json, request);
            using (var http = new HttpClient())
            using (var response = await http.PostAsync(ServiceUrl + "/" + action, new StringContent(json, Encoding.UTF8, "application/json")))
            {
                return ObjectSerializers.ReadFromString<ServiceAnswer>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// False with the reason in Error when the service refuses or cannot be reached, or when
        /// allowOlder declines an older version.
        /// </summary>
        public async Task<bool> PerformLogic(Func<bool> allowOlder)
        {
            // Reset first, so a run starts with no requests left from an earlier run; if this run
            // fails partway, the requests added before the failure remain.
            Result = new ExternalValidationResult();
            try
            {
                _client.SetPrompt(true, "Łączenie z usługą licencyjną...", Color.White, Color.DarkGray);
                // The application travels as its byte number, alongside the token's customer,
                // licence id and licence number.
                var answer = await PostAsync("validation", new { _token.CustomerId, _token.LicenseId, _token.LicenseNumber, Application = Convert.ToByte(_application) });
                // A refusal stores the service's reason in Error, shows it in red and downloads
                // nothing.
                if (!answer.Accepted)
                {
                    Error = answer.Reason;
                    _client.SetPrompt(false, "Odmowa usługi licencyjnej: " + answer.Reason, Color.White, Color.Red);
                    return false;
                }
                // Distributions are handled in the order given; a decline or an exception stops
                // the loop, and earlier ones stay installed and recorded.
                foreach (var distribution in answer.Distributions)
                {
                    // allowOlder is asked only for distributions the service marks as older than
                    // installed, once for each; false ends the whole run without a closing prompt.
                    if (distribution.IsOlderThanInstalled && !allowOlder())
                    {
                        Error = "Instalacja starszej wersji przerwana przez użytkownika";
                        return false;
                    }
                    await DownloadAsync(distribution);
                    // Recorded only after the download and extraction have finished.
                    Result.Requests.Add(new ExternalValidationRequest { Enum = distribution.Enum, Version = distribution.Version });
                }
                _client.SetPrompt(false, "Walidacja zakończona", Color.White, Color.Green);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the service call, the download or the extraction lands here;
                // the prompt says no connection, while Error keeps the actual message.
                Error = ex.Message;
                _client.SetPrompt(false, "Brak połączenia z usługą licencyjną", Color.White, Color.Red);
                return false;
            }
        }

        /// <summary>
        /// The zip goes to the download path and is unpacked into the install path, replacing what
        /// was there.
        /// </summary>
        private async Task DownloadAsync(ServiceDistribution distribution)
        {
            // The distribution's byte is cast back to ApplicationEnum to look up its display name
            // and its paths.
            var application = (ApplicationEnum)distribution.Enum;
            var name = EnumHelper.GetApplicationName(application);
            // Progress is shown in three steps: 0 before the download, 50 before extraction and
            // 100 when done, with nothing in between during the transfer.
            _client.SetPrompt(true, $"Pobieranie {name} (v. {distribution.Version})...", Color.White, Color.DarkGray, 0);
            var zipPath = PathProvider.GetDistroDownloadZipPath(application);
            // File.WriteAllBytes does not create folders, so the download folder is created first.
            Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
            using (var http = new HttpClient())
            {
                var bytes = await http.GetByteArrayAsync($"{ServiceUrl}/distributions/{distribution.Enum}/{distribution.Version}");
                // The whole zip is held in memory and then written, replacing any earlier zip at
                // that path.
                File.WriteAllBytes(zipPath, bytes);
            }
            _client.SetPrompt(true, $"Rozpakowywanie {name}...", Color.White, Color.DarkGray, 50);
            var installPath = PathProvider.GetDistroInstallPath(application);
            // ZipFile.ExtractToDirectory throws when a target file already exists, so the old
            // install folder and everything in it are deleted first.
            if (Directory.Exists(installPath))
            {
                Directory.Delete(installPath, true);
            }
            ZipFile.ExtractToDirectory(zipPath, installPath);
            _client.SetPrompt(true, $"Pobrano {name} (v. {distribution.Version})", Color.White, Color.DarkGray, 100);
        }

        /// <summary>
        /// Reports the versions in Result.Requests; throws when the service cannot take them.
        /// </summary>
        public async Task SetVersionInfo()
        {
            // Requests is sent as it stands, which is an empty list when no distribution was
            // recorded.
            var answer = await PostAsync("versions", new { _token.CustomerId, _token.LicenseId, Application = Convert.ToByte(_application), Result.Requests });
            if (!answer.Accepted)
            {
                throw new InvalidOperationException(answer.Reason);
            }
        }

        /// <summary>
        /// Shape of every reply parsed by PostAsync; Distributions starts as an empty list rather
        /// than null.
        /// </summary>
        private class ServiceAnswer
        {
            public bool Accepted { get; set; }
            public string Reason { get; set; }
            public List<ServiceDistribution> Distributions { get; set; } = new List<ServiceDistribution>();
        }

        /// <summary>
        /// Enum is the ApplicationEnum number, as cast in DownloadAsync; Enum and Version form the
        /// download URL.
        /// </summary>
        private class ServiceDistribution
        {
            public byte Enum { get; set; }
            public int Version { get; set; }
            public bool IsOlderThanInstalled { get; set; }
        }
    }
}
