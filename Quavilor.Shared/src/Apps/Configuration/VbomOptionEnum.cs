/*
 * Int-backed VbomOption choices; DtoConfigTool starts at DoNothing, 2.
 */
namespace Quavilor.Shared.Apps.Configuration
{
    public enum VbomOptionEnum : int
    {
        Enable = 0,
        Disable = 1,
        DoNothing = 2
    }
}
