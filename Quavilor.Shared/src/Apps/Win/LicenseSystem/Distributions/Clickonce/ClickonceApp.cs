using System;
using System.IO;
using System.Reflection;

namespace Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce
{
    public static class ClickonceApp
    {
        /// <summary>
        /// A ClickOnce program runs with an activation context. Its shortcut sits in the Start Menu
        /// under the publisher's folder, named by the product.
        /// </summary>
        public static ClickonceRuntimeInfo GetClickonceInfo(Assembly assembly)
        {
            var company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? assembly.GetName().Name;
            return new ClickonceRuntimeInfo
            {
                Assembly = assembly,
                IsApplicationInstalled = AppDomain.CurrentDomain.ActivationContext != null,
                ApprefPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), company, product + ".appref-ms")
            };
        }
    }
}
