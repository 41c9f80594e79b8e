namespace Quavilor.Shared.Apps.LicenseSystem.Logic
{
    /// <summary>
    /// Left by another program for the tool: Param "auto" starts the install, RestartPath is run
    /// after it.
    /// </summary>
    public class LicenseAutomationData
    {
        public string Param { get; set; }
        public string RestartPath { get; set; }
    }
}
