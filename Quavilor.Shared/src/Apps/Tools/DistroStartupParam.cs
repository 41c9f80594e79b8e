/*
 * Enumerates startup parameters; Install is the only value and also the enum's default, 0.
 */
namespace Quavilor.Shared.Apps.Tools
{
    public enum DistroStartupParam : int
    {
        Install = 0
    }
}
