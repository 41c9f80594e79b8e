/*
 * Lists three API location values, 0 to 2, that ApiLocationConfig stores as a byte.
 */
namespace Quavilor.Shared
{
    public enum ApiLocationEnum : int
    {
        Local = 0,
        Network = 1,
        Cloud = 2
    }
}
