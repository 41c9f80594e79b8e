/*
 * Lists the actions the database manager view can request; GotoMain is -1, so Install is 0 and
 * each later member adds one.
 */
namespace DalbeRex.Tool.Views.DatabaseManager
{
    public enum DbManagerAction
    {
        GotoMain = -1,
        Install,
        CreateDb,
        FireDbCreation,
        Uninstall,
        Quit,
        TestConnection,
        InvokeSQLServerManager, 
        InvokeServices,
        InvokeFirewall,
        ShowAccessInfo,
        BrowseDbScript

    }
}
