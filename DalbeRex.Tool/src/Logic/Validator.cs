/*
 * Serves as the client of an external validation point, created lazily from
 * QuavilorBaseLogicProvider with this object as its client. It forwards the point's prompt updates
 * to the progress control and exposes the point's error text. ValidateAndDownloadAsync runs the
 * point's logic and, when it succeeds, stores the point's results in the distro guard.
 * SetVersionInfoAsync runs only the version info step and turns any exception into a red prompt.
 */
using System.Drawing;
using System.Threading.Tasks;
using Quavilor.Shared.Apps;
using Quavilor.Shared.Apps.LicenseSystem.External;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Logic
{
    internal class Validator : IExternalValidationClient
    {
        private readonly ILogControl _logControl;
        private IProgressControl _progressControl;
        private BaseToolLogic _bl;
        private ExternalValidationPoint _validator;

        public Validator(ILogControl logControl, IProgressControl progressControl, BaseToolLogic bl)
        {
            _logControl = logControl;
            _progressControl = progressControl;
            _bl = bl;
        }

        /// <summary>
        /// progress defaults to int.MinValue and is passed unchanged to the progress control.
        /// </summary>
        public void SetPrompt(bool isWorking, string text, Color foreColor, Color backColor, int progress = int.MinValue)
        {
            _progressControl.SetPrompt(isWorking, text, foreColor, backColor, progress);
        }

        /// <summary>
        /// Stays empty until one of the async methods has created a validation point.
        /// </summary>
        public string Error
        {
            get
            {
                if (_validator == null)
                    return string.Empty;
                return _validator.Error;
            }
        }

        public async Task<bool> ValidateAndDownloadAsync()
        {
            // While creation keeps returning null it is retried on every call; once a point
            // exists, it is reused.
            if (_validator == null)
                _validator = QuavilorBaseLogicProvider.CreateValidationPoint(this);
            if (_validator == null)
            {
                SetPrompt(false, "Odmowa dostępu", Color.White, Color.Red);
                return false;
            }
            // The callback returns true only when the user answers Yes to installing an older
            // version over a newer one.
            var performed = await _validator.PerformLogic(() => Dialogs.YesNoCancelMsg("Instalacja", "Zainstalowano nowszą wersję niż wersja wyjściowa. Czy chcesz zainstalować starszą wersję?") == System.Windows.Forms.DialogResult.Yes);
            if (performed)
                _bl.DistroGuard.SetResults(_validator.Result);
            return performed;
        }

        public async Task<bool> SetVersionInfoAsync()
        {
            if (_validator == null)
                _validator = QuavilorBaseLogicProvider.CreateValidationPoint(this);
            if (_validator == null)
            {
                SetPrompt(false, "Odmowa dostępu", Color.White, Color.Red);
                return false;
            }
            bool result = false;
            try
            {
                await _validator.SetVersionInfo();
                result = true;
            }
            catch
            {
                // Every exception is swallowed here, so the caller sees only false and the red
                // prompt.
                SetPrompt(false, "Wyjątek systemu wersji", Color.White, Color.Red);
                result = false;
            }
            return result;
        }
    }
}
