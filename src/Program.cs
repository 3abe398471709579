/*
 * The application needs administrator rights. When it lacks them, it relaunches its own executable
 * through the shell's "runas" verb and lets the unelevated copy end; when it has them, it opens
 * the main form.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace AutoGateway
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Setting up and cheking elevation of privileges.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            Boolean isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);


            if (!isAdmin)
            {
                // Verb only takes effect with UseShellExecute set to true; CodeBase gives the
                // assembly location as a file URI.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Assembly.GetExecutingAssembly().CodeBase);
                processStartInfo.UseShellExecute = true;
                processStartInfo.Verb = "runas";

                try
                {
                    Process.Start(processStartInfo);
                }
                catch (Exception)
                {
                    // The user did not allow the application to run as administrator
                    MessageBox.Show("Sorry, but I don't seem to be able to start this program with administrator rights!");
                }
                // Main returns right after this, so the unelevated process ends whether or not the
                // elevated copy was started.
                Application.Exit();
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the main form closes.
                Application.Run(new Form1());
            }
        }
    }
}
