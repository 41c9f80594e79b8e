namespace Quavilor.Shared.Apps.Configuration
{
    /// <summary>
    /// The deployment's configuration; each program reads its own part.
    /// </summary>
    public class DtoConfiguration
    {
        public DtoConfigTool ConfigTool { get; set; }
    }
}
