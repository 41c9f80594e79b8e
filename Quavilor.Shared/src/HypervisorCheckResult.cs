/*
 * Encodes a hypervisor check outcome: -1 unsupported, 0 unchecked, then types 1 and 2.
 */
namespace Quavilor.Shared
{
    public enum HypervisorCheckResult : int
    {
        NotSupported = -1,
        NotChecked = 0,
        Type1 = 1,
        Type2 = 2
    }
}
