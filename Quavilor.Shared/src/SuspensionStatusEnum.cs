/*
 * Three suspension states: 0 not suspended, 1 suspended, 2 blocked.
 */
namespace Quavilor.Shared
{
    public enum SuspensionStatusEnum : int
    {
        NotSuspended = 0,
        Suspended = 1,
        Blocked = 2
    }
}
