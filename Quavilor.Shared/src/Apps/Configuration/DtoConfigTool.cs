/*
 * Held in DtoConfiguration.ConfigTool; both enum options start at DoNothing, ForceAdminMode at
 * false and TrustedLocations at null.
 */
namespace Quavilor.Shared.Apps.Configuration
{
    public class DtoConfigTool
    {
        public bool ForceAdminMode { get; set; }
        public VbomOptionEnum VbomOption { get; set; } = VbomOptionEnum.DoNothing;
        public MacroWarningOptionEnum MacroWarningOption { get; set; } = MacroWarningOptionEnum.DoNothing;
        public DtoTrustedLocations TrustedLocations { get; set; }
    }
}
