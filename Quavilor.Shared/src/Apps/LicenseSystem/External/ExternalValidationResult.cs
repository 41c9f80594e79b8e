using System.Collections.Generic;

namespace Quavilor.Shared.Apps.LicenseSystem.External
{
    public class ExternalValidationResult
    {
        public List<ExternalValidationRequest> Requests { get; set; } = new List<ExternalValidationRequest>();
    }

    /// <summary>
    /// Enum is the ApplicationEnum number of a distribution that was downloaded.
    /// </summary>
    public class ExternalValidationRequest
    {
        public byte Enum { get; set; }
        public int Version { get; set; }
    }
}
