/*
 * Lists three customer status values, Internal, Commercial and Developer, numbered 0 to 2.
 */
namespace Quavilor.Shared
{
    public enum CustomerStatusEnum : int
    {
        Internal = 0,
        Commercial = 1,
        Developer = 2
    }
}
