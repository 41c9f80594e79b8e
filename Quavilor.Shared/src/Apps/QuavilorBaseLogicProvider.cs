using System;
using System.IO;
using System.Reflection;
using Quavilor.Shared.Apps.LicenseSystem.External;
using Quavilor.Shared.Apps.Tools;
using Quavilor.Shared.Model;

namespace Quavilor.Shared.Apps
{
    public static class QuavilorBaseLogicProvider
    {
        /// <summary>
        /// The logic of the running program, set by Create.
        /// </summary>
        internal static QuavilorBaseLogic Current { get; private set; }

        /// <summary>
        /// The program is the ApplicationEnum whose name is the assembly's product name, for example
        /// "DalbeRex Tool" gives QuavilorTool. Its version is the last part of the assembly version.
        /// </summary>
        internal static QuavilorBaseLogic Create(Assembly assembly)
        {
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            foreach (ApplicationEnum application in Enum.GetValues(typeof(ApplicationEnum)))
            {
                if (EnumHelper.GetApplicationName(application) == product)
                {
                    Current = new QuavilorBaseLogic(application, assembly.GetName().Version.Revision);
                    return Current;
                }
            }
            throw new NotImplementedException(product);
        }

        /// <summary>
        /// Null when the running program has no activation token, it cannot be read, or it has
        /// expired (CreateTimeUtc + NotAfterHours).
        /// </summary>
        public static ExternalValidationPoint CreateValidationPoint(IExternalValidationClient client)
        {
            var token = ReadActivationToken(Current.Application);
            if (token == null || token.CreateTimeUtc.AddHours(token.NotAfterHours) < DateTime.UtcNow)
            {
                return null;
            }
            return new ExternalValidationPoint(Current.Application, token, client);
        }

        internal static LicenseActivationToken ReadActivationToken(ApplicationEnum application)
        {
            try
            {
                var path = PathProvider.GetActTokenPath(application);
                if (!File.Exists(path))
                {
                    return null;
                }
                return ObjectSerializers.ReadFromString<LicenseActivationToken>(File.ReadAllText(path));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
