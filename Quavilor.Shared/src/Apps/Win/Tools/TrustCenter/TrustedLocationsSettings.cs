/*
 * Holds a trusted-location text and a create-directories flag, unvalidated.
 */
namespace Quavilor.Shared.Apps.Win.Tools.TrustCenter
{
    public class TrustedLocationsSettings
    {
        public string TrustedLocationStr { get; set; }
        public bool CreateDirectories { get; set; }
    }
}
