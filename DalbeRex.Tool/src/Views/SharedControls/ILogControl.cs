/*
 * Log output control: toggles the busy state, appends messages and clears the log.
 */
namespace DalbeRex.Tool.Views.SharedControls
{
    public interface ILogControl
    {
        void SetIsWorking(bool isWorking);
        void LogMsg(string msg);
        void ClearLog();
    }
}
