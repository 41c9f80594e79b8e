/*
 * Two license child states: 0 for update ready, 1 for already updated.
 */
namespace Quavilor.Shared
{
    public enum LicenseChildStatusEnum : int
    {
        UpdateReady = 0,
        UpdatedAlready = 1
    }
}
