using System.Drawing;

namespace Quavilor.Shared.Apps.LicenseSystem.External
{
    /// <summary>
    /// Receives the prompts of a validation point; an omitted progress is int.MinValue.
    /// </summary>
    public interface IExternalValidationClient
    {
        void SetPrompt(bool isWorking, string text, Color foreColor, Color backColor, int progress = int.MinValue);
    }
}
