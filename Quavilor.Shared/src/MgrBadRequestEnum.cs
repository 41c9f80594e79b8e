/*
 * Numbers twelve rejection reasons, 0 to 11; each value is explicit, so reordering members keeps
 * their numbers.
 */
namespace Quavilor.Shared
{
    public enum MgrBadRequestEnum : int
    {
        NullRequest = 0,
        LicenseNotFound = 1,
        ApplicationNotFound = 2,
        CustomerNotFound = 3,
        LicenseChildNotFound = 4,
        ChildAlreadyActivated = 5,
        HardwareKeyMismatch = 6,
        DbOperationFailed = 7,
        SuspendedByApi = 8,
        DistributionNotFound = 9,
        AppUploadNotFound = 10,
        ParentNotFound = 11
    }
}
