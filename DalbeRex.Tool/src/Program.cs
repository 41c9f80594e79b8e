/*
 * Runs the Windows Forms tool as a single instance. A named mutex, keyed on the assembly name,
 * gates startup. The shared logic is then set up with ClickOnce deployment info and an update
 * service, and the main form runs.
 */
using System;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DalbeRex.Tool.Views;
using Quavilor.Shared.Apps;
using Quavilor.Shared.Apps.Win.LicenseSystem.Distributions.Clickonce;

namespace DalbeRex.Tool
{
    static class Program
    {
        /// <summary>
        /// Set once in Main before the main form is created; it stays null if the mutex wait times
        /// out or Init returns nothing.
        /// </summary>
        internal static QuavilorBaseLogic Logic { get; private set; }

        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var mutexName = assembly.GetName().Name;
            using (var mutex = new Mutex(false, mutexName))
            {
                if (mutex.WaitOne(TimeSpan.FromSeconds(5), false))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    var clickonceInfo = ClickonceApp.GetClickonceInfo(assembly);
                    Logic = Quavilor.Shared.Apps.Win.QuavilorWinLogicProvider.Init(clickonceInfo, ToolUpdateService.Create(clickonceInfo));
                    // No window opens when Init yields nothing.
                    if (Logic == null) return;
                    Application.Run(new MainForm());
                    // Reached only after the main form closes, so the mutex is released before the
                    // using block disposes it.
                    mutex.ReleaseMutex();
                }
                else
                {
                    MessageBox.Show("Aplikacja jest już uruchomiona.", mutexName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
