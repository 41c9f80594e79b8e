/*
 * Numbers eight applications 0 to 7; PathProvider names files by these numbers.
 */
namespace Quavilor.Shared
{
    public enum ApplicationEnum : int
    {
        QuavilorComDll = 0,
        QuavilorExcelAddIn = 1,
        QuavilorTool = 2,
        QuavilorMgrExcelAddIn = 3,
        AdminApp = 4,
        AccMgmt_Win = 5,
        AccMgmt_Droid = 6,
        AccMgmt_Web = 7
    }
}
