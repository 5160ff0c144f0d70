/*
 * Starts the desktop application. It sets up WinForms rendering and global exception handlers,
 * loads local data and configuration, then shows the splash and the login. It ends early if setup
 * fails or the login does not succeed. Otherwise it runs the main window, possibly minimized and
 * with mail synchronization started.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;
using Sellario.SystemBase;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Arranque del programa: datos locales, configuración, presentación, inicio de sesión y ventana principal.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Both rendering settings must be made before any window is created, which is why they
            // come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Registered before any other step so failures during login or in the main window are
            // reported; UI-thread exceptions go to ExceptionHandler, others are only logged.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            try
            {
                // A failure here is logged and shown, with the inner exception's message on a
                // second line, and Main ends before the splash appears.
                Global.InitAppData();
                Global.Config = Global.LoadConfiguration();
            }
            catch (Exception ex)
            {
                AppLog.Write(ex);
                AppMsgBox.ShowError(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""));
                return;
            }

            AppSplash.Show();

            // When Login returns false, Main ends without creating the main window.
            if (!LoginForm.Login())
            {
                return;
            }

            MainForm mainForm = new MainForm();
            // Minimized when started with the minimized argument or when the configuration asks
            // for it.
            if (Array.IndexOf(args, WindowsStart.MINIMIZED_ARGUMENT) >= 0 || Global.Config.SystemConfig.AutoStartMinimized)
            {
                mainForm.WindowState = FormWindowState.Minimized;
            }
            if (Global.Config.SmtpConfig.SendMail)
            {
                // Synchronization starts only when mail sending is enabled in the configuration.
                AppSynchronizer.Init();
            }
            Application.Run(mainForm);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionHandler.OnException(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Objects that are not Exceptions are not logged.
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                AppLog.Write(ex);
            }
        }
    }
}
