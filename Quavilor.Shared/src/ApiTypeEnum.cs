/*
 * Holds a single API type, 0, which EnumHelper.MatchApiTypeEnum returns for the AccMgmt apps.
 */
namespace Quavilor.Shared
{
    public enum ApiTypeEnum : int
    {
        NortezoAccounts = 0
    }
}
