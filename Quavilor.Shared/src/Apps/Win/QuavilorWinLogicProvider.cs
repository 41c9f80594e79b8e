using Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce;

namespace Quavilor.Shared.Apps.Win
{
    public static class QuavilorWinLogicProvider
    {
        /// <summary>
        /// Null when an update was installed and the update service restarts or quits the program,
        /// so no window is to open.
        /// </summary>
        public static QuavilorBaseLogic Init(ClickonceRuntimeInfo clickonceInfo, ClickonceUpdateService updateService)
        {
            if (updateService.TryUpdate(clickonceInfo))
            {
                return null;
            }
            return QuavilorBaseLogicProvider.Create(clickonceInfo.Assembly);
        }
    }
}
