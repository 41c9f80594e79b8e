using System;
using System.Deployment.Application;
using System.Runtime.CompilerServices;

namespace Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce
{
    /// <summary>
    /// Updates an installed ClickOnce program at start. System.Deployment is loaded only for an
    /// installed program, so a program run otherwise never needs it.
    /// </summary>
    public abstract class ClickonceUpdateService
    {
        private readonly Action _restartMethod;
        private readonly Action _quitMethod;

        protected ClickonceUpdateService(Action restartMethod, Action quitMethod)
        {
            _restartMethod = restartMethod;
            _quitMethod = quitMethod;
        }

        /// <summary>
        /// True when the program restarts after an update, or quits because a required update
        /// failed.
        /// </summary>
        internal bool TryUpdate(ClickonceRuntimeInfo clickonceInfo)
        {
            if (!clickonceInfo.IsApplicationInstalled)
            {
                return false;
            }
            return UpdateDeployment();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool UpdateDeployment()
        {
            var deployment = ApplicationDeployment.CurrentDeployment;
            var info = deployment.CheckForDetailedUpdate();
            if (!info.UpdateAvailable)
            {
                return false;
            }
            try
            {
                deployment.Update();
            }
            catch (DeploymentException)
            {
                if (!info.IsUpdateRequired)
                {
                    return false;
                }
                _quitMethod();
                return true;
            }
            _restartMethod();
            return true;
        }
    }
}
