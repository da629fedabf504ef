using System.Diagnostics;
using System.Threading;
using System.Windows;
using Taltavex.Audiometer.NOAHModule.Utils;

namespace Taltavex.Audiometer.NOAHModule
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
        /// <summary>
        /// Application startup handler.
        /// </summary>
        /// <param name="e">Startup event arguments.</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            bool createdNew;
            // The named mutex allows one instance per machine session; it is held for the whole
            // OnStartup call, including the modal windows opened by Launch.
            using (new Mutex(true, "Taltavex.Audiometer.NOAHModule", out createdNew))
            {
                if (createdNew)
                {
                    _module.Launch(); 
                    // Launch returns when the module is done; after an error, or a window closed
                    // by its title bar, nothing else would end the application.
                    Current.Shutdown();
                }
                else
                {
                    // A second instance only brings the existing instance's window to the front
                    // and exits without connecting to NOAH.
                    Process current = Process.GetCurrentProcess();
                    foreach (var process in Process.GetProcessesByName(current.ProcessName))
                    {
                        if (process.Id != current.Id)
                        {
                            NativeMethods.SetForegroundWindow(process.MainWindowHandle);
                        }
                    }

                    Current.Shutdown();
                    return;
                }
            }

            base.OnStartup(e);
        }

        private readonly NOAHModule _module = new NOAHModule();
    }
}
