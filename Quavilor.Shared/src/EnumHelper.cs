/*
 * Maps ApplicationEnum and AppKeyMatchedEnum values to display names, flags and related enum
 * values. The three AccMgmt values (Win, Droid, Web) form one family: IsHybridApp,
 * MatchLicenseChildEnum, MatchApiTypeEnum and MatchHybridApp each test the same three values, so
 * widening that family means editing all four. The ApplicationEnum switches throw
 * NotImplementedException for any value without a case, while the AppKeyMatchedEnum text lookups
 * return a fixed fallback text instead. Three static lists group AppKeyMatchedEnum values for
 * callers; TestClient is in none of them.
 */
using System.Collections.Generic;

namespace Quavilor.Shared
{
    public static class EnumHelper
    {


		// Application, ApplicationName
		public static string GetApplicationName(ApplicationEnum applicationEnum)
		{
			// Every case either assigns or throws, so this empty starting value is never returned.
			string applicationName = string.Empty;

			switch (applicationEnum)
			{
				case ApplicationEnum.QuavilorComDll:
				applicationName = "DalbeRex COM";
				break;
				case ApplicationEnum.QuavilorExcelAddIn:
				applicationName = "DalbeRex XL";
				break;
				case ApplicationEnum.QuavilorTool:
				applicationName = "DalbeRex Tool";
				break;
				case ApplicationEnum.QuavilorMgrExcelAddIn:
				applicationName = "Quavilor Manager XL";
				break;
				case ApplicationEnum.AdminApp:
				applicationName = "Admin QUAVILOR";
				break;
				case ApplicationEnum.AccMgmt_Win:
				applicationName = "Menadżer kont (Win)";
				break;

				case ApplicationEnum.AccMgmt_Droid:
				applicationName = "Menadżer kont (Droid)";
				break;
				case ApplicationEnum.AccMgmt_Web:
				applicationName = "Menadżer kont (Web)";
				break;
				default:
				// A number cast to ApplicationEnum that has no member ends here, e.g.
				// (ApplicationEnum)8 throws with the message "8".
				throw new System.NotImplementedException(applicationEnum.ToString());
			}

			return applicationName;
		}

		/// <summary>
		/// Only QuavilorExcelAddIn has a name for the system's installed-programs list; any other value
		/// throws.
		/// </summary>
		public static string GetApplicationNameInProgramsAndFunctions(ApplicationEnum applicationEnum)
		{
			string applicationName = string.Empty;

			if (applicationEnum == ApplicationEnum.QuavilorExcelAddIn)
			{
				applicationName = "DalbeRex";
			}
			else
			{
				throw new System.NotImplementedException(applicationEnum.ToString());
			}

			return applicationName;
		}

		/// <summary>
		/// The byte is cast without a range check, so values 8 to 255 reach the default case and
		/// throw rather than returning false.
		/// </summary>
		public static bool IsVersionControlled(byte Enum)
		{
			return IsVersionControlled((ApplicationEnum)Enum);
		}
		public static bool IsVersionControlled(ApplicationEnum applicationEnum)
		{
			// Only QuavilorComDll and QuavilorExcelAddIn return true; a new member must get its own case or
			// the call throws.
			switch (applicationEnum)
			{
				case ApplicationEnum.QuavilorComDll:
				return true;
				case ApplicationEnum.QuavilorExcelAddIn:
				return true;

				case ApplicationEnum.QuavilorTool:
				return false;
				case ApplicationEnum.QuavilorMgrExcelAddIn:
				return false;

				case ApplicationEnum.AdminApp:
				return false;

				case ApplicationEnum.AccMgmt_Win:
				return false;

				case ApplicationEnum.AccMgmt_Droid:
				return false;

				case ApplicationEnum.AccMgmt_Web:
				return false;

				default:
				throw new System.NotImplementedException(applicationEnum.ToString());

			}
		}

		public static bool IsHybridApp(ApplicationEnum appEnum)
		{
			if (appEnum == ApplicationEnum.AccMgmt_Win ||
				appEnum == ApplicationEnum.AccMgmt_Droid ||
				appEnum == ApplicationEnum.AccMgmt_Web)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Collapses the three AccMgmt values onto AccMgmt_Win and returns any other value
		/// unchanged, e.g. AccMgmt_Web gives AccMgmt_Win and AdminApp gives AdminApp.
		/// </summary>
		public static ApplicationEnum MatchLicenseChildEnum(ApplicationEnum appEnum)
		{
			if (appEnum == ApplicationEnum.AccMgmt_Win ||
				appEnum == ApplicationEnum.AccMgmt_Droid ||
				appEnum == ApplicationEnum.AccMgmt_Web)
			{
				return ApplicationEnum.AccMgmt_Win;
			}
			return appEnum;
		}


		/// <summary>
		/// Null means the app has no API type; only the AccMgmt family gets one.
		/// </summary>
		public static ApiTypeEnum? MatchApiTypeEnum(ApplicationEnum appEnum)
		{
			if (appEnum == ApplicationEnum.AccMgmt_Win ||
				appEnum == ApplicationEnum.AccMgmt_Droid ||
				appEnum == ApplicationEnum.AccMgmt_Web)
			{
				return ApiTypeEnum.NortezoAccounts;
			}
			return null;
		}

		/// <summary>
		/// Links the AccMgmt family of ApplicationEnum to AccountsManager in AppKeyMatchedEnum;
		/// every other app gives null.
		/// </summary>
		public static AppKeyMatchedEnum? MatchHybridApp(ApplicationEnum appEnum)
		{
			if (appEnum == ApplicationEnum.AccMgmt_Win ||
				appEnum == ApplicationEnum.AccMgmt_Droid ||
				appEnum == ApplicationEnum.AccMgmt_Web)
			{
				return AppKeyMatchedEnum.AccountsManager;
			}
			return null;
		}

		/// <summary>
		/// Enum.IsDefined guards the cast, so 7 or -1 give the fallback text without throwing,
		/// while 4 gives "Terminal".
		/// </summary>
		public static string GetAppText(int appId)
		{
			if (System.Enum.IsDefined(typeof(AppKeyMatchedEnum), appId))
			{
				return GetAppText((AppKeyMatchedEnum)appId);
			}
			return "nieznana";
		}

		public static string GetAppText(AppKeyMatchedEnum app)
		{
			switch (app)
			{
				case AppKeyMatchedEnum.AccountsManager:
					return "Manager kont";
				case AppKeyMatchedEnum.Contracts:
					return "Kontrakty";
				case AppKeyMatchedEnum.ProdPlans:
					return "Plan produkcji";
				case AppKeyMatchedEnum.TestClient:
					return "Test client";
				case AppKeyMatchedEnum.Terminal:
					return "Terminal";
				case AppKeyMatchedEnum.Chat:
					return "Chat (dev demo)";
				// Every member has its own case, so only an undefined number cast straight to
				// AppKeyMatchedEnum reaches this branch.
				default:
					return "nieznana";
			}
		}


        /// <summary>
        /// Zdefiniowane aplikacje w systemie które przyjmują połączenia
        /// </summary>
        public static readonly List<AppKeyMatchedEnum> AppsWithApiLocations = new List<AppKeyMatchedEnum>()
            {
                AppKeyMatchedEnum.AccountsManager,
                AppKeyMatchedEnum.Contracts,
                AppKeyMatchedEnum.ProdPlans,
                AppKeyMatchedEnum.Terminal,
                AppKeyMatchedEnum.Chat,
            };


        /// <summary>
        /// Zdefiniowane aplikacje w systemie objęte licencją
        /// </summary>
        public static readonly List<AppKeyMatchedEnum> AppsWithPrivileges = new List<AppKeyMatchedEnum>()
            {
                AppKeyMatchedEnum.Contracts,
                AppKeyMatchedEnum.ProdPlans,
                AppKeyMatchedEnum.Terminal,
                AppKeyMatchedEnum.Chat
            };


        /// <summary>
        /// Zdefiniowane aplikacje w systemie które nie są objęte licencją
        /// </summary>
		public static readonly List<AppKeyMatchedEnum> AppsWithQuavilorLicense = new List<AppKeyMatchedEnum>()
            {
                AppKeyMatchedEnum.AccountsManager,
            };


	}
}
