/*
 * Runs a fixed walk through the library and prints one line per feature: number conversions beside
 * their reverses, an email setting parsed from a '|'-separated text and composed again,
 * ApiLocationConfig and SystemConfigAccounts each validated, changed and validated again, and
 * application names and paths. Labels are in Polish and nothing is read from input.
 */
using System;
using Quavilor.Shared;
using Quavilor.Shared.Model;
using Quavilor.Shared.Model.ApiConfig;
using System.Collections.Generic;

namespace SharedExample
{
    /// <summary>
    /// Calls the public jobs of Quavilor.Shared on a few values of its own.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            NortezoLogo.PrintLogoSmall_ToConsole();
            Console.WriteLine();

            // Each conversion is printed next to its reverse, so the output shows whether the pair
            // round-trips.
            Console.WriteLine("Numer klienta 42: " + 42.ToCustomerNumber() + " -> " + "X000000042".FromCustomerNumber());
            Console.WriteLine("Numer nadrzędny 0: " + 0.ToParentNumber() + ", 7: " + 7.ToParentNumber());
            var license = "abcde12345fghij67890klmno".ToLicenseNumber();
            Console.WriteLine("Numer licencji: " + license + " -> " + license.FromLicenseNumber());

            var mail = EmailCfg.Decompile("Powiadomienia|smtp.example|587|biuro@nortezo.example|haslo|1|0");
            Console.WriteLine("Poczta: " + mail.Server + ":" + mail.Port + " ssl=" + mail.Ssl + " -> " + mail.Compile());

            string msg;
            var location = new ApiLocationConfig { Urls = new List<AppUrl> { new AppUrl { AppId = 2, BackUrl = "https://api.example/" } } };
            Console.WriteLine("ApiLocationConfig: " + location.IsValid(out msg) + " " + msg);
            // The second check differs only by the trailing slash removed from BackUrl and the
            // location set to Cloud, and it prints GetApiLocation instead of msg.
            location.Urls[0].BackUrl = "https://api.example";
            location.SetApiLocation(ApiLocationEnum.Cloud);
            Console.WriteLine("ApiLocationConfig: " + location.IsValid(out msg) + " " + location.GetApiLocation());

            var accounts = new SystemConfigAccounts { MaxActiveSessions = 40, AppConfigs = new List<AppCfg>() };
            Console.WriteLine("SystemConfigAccounts: " + accounts.IsValid(out msg) + " " + msg);
            // The second check lowers MaxActiveSessions from 40 to 15 and adds one AppCfg;
            // NotAfter prints in the current culture's date format.
            accounts.MaxActiveSessions = 15;
            accounts.AppConfigs.Add(new AppCfg { AppId = 4, MaxClients = 5, NotAfter = new DateTime(2027, 3, 1) });
            Console.WriteLine("SystemConfigAccounts: " + accounts.IsValid(out msg) + " do " + accounts.AppConfigs[0].NotAfter);

            Console.WriteLine("Aplikacja: " + EnumHelper.GetApplicationName(ApplicationEnum.QuavilorTool) + ", " + EnumHelper.GetAppText(3) + ", " + EnumHelper.GetAppText(99));
            Console.WriteLine("Ścieżki: " + PathProvider.RootPath + ", " + PathProvider.GetActTokenPath(ApplicationEnum.QuavilorTool) + ", " + PathProvider.GetRuntimeLogPath(ApplicationEnum.QuavilorTool));
        }
    }
}
