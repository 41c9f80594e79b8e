/*
 * Sets a colored prompt; progress defaults to int.MinValue when the caller passes none.
 */
using System.Drawing;

namespace DalbeRex.Tool.Views.SharedControls
{
    public interface IProgressControl
    {
        void SetPrompt(bool isWorking, string text, Color foreColor, Color backColor, int progress = int.MinValue);
    }
}
