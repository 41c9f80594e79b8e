/*
 * Gives tool-logic subclasses shared access to the tool configuration and setup, and turns
 * configuration options into trust-center settings objects. Configuration and Setup go back to
 * their helpers on every access, while the DistroGuard is built once, in the constructor, from the
 * setup's installed-distro list. Each Get method returns null when there is nothing to apply, so a
 * caller treats null as "leave this setting alone".
 */
using Quavilor.Shared.Apps.Configuration;
using Quavilor.Shared.Apps.Win.Tools.TrustCenter;
using DalbeRex.Tool.Helpers;
using DalbeRex.Tool.Model;

namespace DalbeRex.Tool.Logic
{
    abstract class BaseToolLogic
    {
        protected DtoConfigTool Configuration
        {
            get { return ConfigurationHelper.Configuration; }
        }

        protected DtoToolSetup Setup
        {
            get { return SetupHelper.Setup; }
        }

        public DistroGuard DistroGuard { get; private set; }

        /// <summary>
        /// SetupHelper.Setup must be non-null here because its InstalledDistros is read now. The
        /// guard then keeps that list object, so entries it adds or versions it updates go into
        /// that same list.
        /// </summary>
        public BaseToolLogic()
        {
            DistroGuard = new DistroGuard(Setup.InstalledDistros);
        }

        /// <summary>
        /// A missing configuration counts as not forced.
        /// </summary>
        public bool IsForcedAdminMode()
        {
            if (Configuration == null)
            {
                return false;
            }

            return Configuration.ForceAdminMode;
        }

        public VbaMacrosTrustSettings GetVbaMacrosTrustSettings()
        {
            if (Configuration == null)
            {
                return null;
            }

            var optVbom = Configuration.VbomOption;
            var optMacroWarnings = Configuration.MacroWarningOption;
            // Returns null only when both options are DoNothing. If just one is DoNothing, its
            // field stays null in the result: for example, VbomOption Enable with
            // MacroWarningOption DoNothing gives AccessVbom true and MacroWarnings null.
            if (optVbom == VbomOptionEnum.DoNothing && optMacroWarnings == MacroWarningOptionEnum.DoNothing)
            {
                return null;
            }

            bool? accessVbom = null;
            switch (optVbom)
            {
                case VbomOptionEnum.Enable:
                    accessVbom = true;
                    break;
                case VbomOptionEnum.Disable:
                    accessVbom = false;
                    break;
                case VbomOptionEnum.DoNothing:
                    break;
                // An enum value with no case here throws NotImplementedException rather than being
                // skipped.
                default:
                    throw new System.NotImplementedException(optVbom.ToString());
            }

            VbaMacroWarnings? macroWarnings = null;
            switch (optMacroWarnings)
            {
                case MacroWarningOptionEnum.VeryHigh:
                    macroWarnings = VbaMacroWarnings.Vh;
                    break;
                case MacroWarningOptionEnum.Low:
                    macroWarnings = VbaMacroWarnings.Low;
                    break;
                case MacroWarningOptionEnum.NoWarnings:
                    macroWarnings = VbaMacroWarnings.Nw;
                    break;
                case MacroWarningOptionEnum.BlockAll:
                    macroWarnings = VbaMacroWarnings.High;
                    break;
                case MacroWarningOptionEnum.DoNothing:
                    break;
                default:
                    throw new System.NotImplementedException(optMacroWarnings.ToString());
            }

            return new VbaMacrosTrustSettings()
            {
                AccessVbom = accessVbom,
                MacroWarnings = macroWarnings
            };
        }

        /// <summary>
        /// Returns null when there is no configuration, no trusted-locations block, or
        /// SetTrustedLocations is false. Otherwise it copies only the location string and the
        /// create-directories flag.
        /// </summary>
        public TrustedLocationsSettings GetExcelTrustedLocations()
        {
            if (Configuration == null)
            {
                return null;
            }

            var tl = Configuration.TrustedLocations;
            if (tl == null)
            {
                return null;
            }

            if (!tl.SetTrustedLocations)
            {
                return null;
            }

            return new TrustedLocationsSettings() { TrustedLocationStr = tl.TrustedLocationStr, CreateDirectories = tl.CreateDirectories };
        }
    }
}
