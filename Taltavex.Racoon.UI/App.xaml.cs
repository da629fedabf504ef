using System.Windows;
using Taltavex.Racoon.Infrastructure;
using Taltavex.Racoon.UI.Windows.Main;
using Unity;

namespace Taltavex.Racoon.UI
{
    public partial class App : Application
    {
        /// <summary>
        /// Fills the container with the common services and shows the main window, which becomes
        /// the application's main window; closing it ends the program.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            IUnityContainer container = new UnityContainer();
            InfrastructureBootstrapper.RegisterTypes(container);

            container.Resolve<MainWindow>().Show();
        }
    }
}
