/*
 * Reached through DtoConfigTool.TrustedLocations; every member starts at false or null.
 */
namespace Quavilor.Shared.Apps.Configuration
{
    public class DtoTrustedLocations
    {
        public bool SetTrustedLocations { get; set; }
        public string TrustedLocationStr { get; set; }
        public bool CreateDirectories { get; set; }
    }
}
