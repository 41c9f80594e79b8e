/*
 * Main window contract. View and InstallView choose which page or install sub-view to show. The
 * caller sets window flags and state texts, shows or hides the working page, and reaches progress
 * and log output through shared controls. The view raises Request events for the user's choices.
 */
using System;
using System.ComponentModel;
using DalbeRex.Tool.Views.SharedControls;

namespace DalbeRex.Tool.Views
{
    public enum View
    {
        MainMenu,
        Install,
        Options,
    }
    public enum InstallView
    {
        Progress,
        Log,
    }
    
    interface IViewMain
    {
        bool ShowControlBox { get; set; }
        bool WithAdmin { get; set; }
        bool IsRunAs { get; set; }
        string FactoryModeText { get; set; }
        IProgressControl ProgressControl { get; }
        ILogControl LogControl { get; }
        void ShowWorkingPage(string prompt = "");
        void HideWorkingPage();
        void ShowView(View view);
        void ShowView(InstallView view);
        void SetStateText(string isInstalledPrompt, string buttonInstallText);
        void Quit();

        event EventHandler<EventArgs> RequestLicenseState;
        event EventHandler<EventArgs> RequestInstall;
        event EventHandler<EventArgs> RequestOptions;
        event EventHandler<EventArgs> RequestMain;
        event EventHandler<EventArgs> RequestResetRegistry;
        event EventHandler<EventArgs> RequestDbManager;
        /// <summary>
        /// Only the quit request carries CancelEventArgs, so a handler can set Cancel on it.
        /// </summary>
        event EventHandler<CancelEventArgs> RequestQuit;
    }
}
