/*
 * Two license states stored as ints: 0 not active, 1 active.
 */
namespace Quavilor.Shared
{
    public enum LicenseStatusEnum : int
    {
        NotActive = 0,
        Active = 1
    }
}
