/*
 * Sets up and tears down the module. Initialize hooks assembly resolution to the module's own
 * directory, fills a Unity container with single-instance services, loads translations, maps
 * windows to their view models and turns the accessibility shortcut keys off. Cleanup turns those
 * keys back on and drops the container reference, and it throws unless Initialize completed first.
 * RegisterServices is static and can be called on its own to register only the data and settings
 * services.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Implementation;
using CommonToolkit.MVVM.Implementation.Localization;
using CommonToolkit.MVVM.Utilities;
using Unity;
using Unity.Lifetime;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.DataLayer;
using Taltavex.Audiometer.DataLayer.Services.Interfaces;
using Taltavex.Audiometer.Infrastructure.Commands;
using Taltavex.Audiometer.Infrastructure.Logging;
using Taltavex.Audiometer.Logic.Services;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.Printing;
using Taltavex.Audiometer.Printing.ViewModels;
using Taltavex.Audiometer.Settings;
using Taltavex.Audiometer.ViewModels;
using Taltavex.Audiometer.ViewModels.Windows;
using Taltavex.Audiometer.Views;

namespace Taltavex.Audiometer.Initialization
{
    public class ModuleInitializator
    {
        private bool _isInitialized;        

        private IUnityContainer _container;

        /// <summary>
        /// Fills the container with the module's services, translations and windows, and turns
        /// the accessibility shortcut keys off until Cleanup.
        /// </summary>
        public void Initialize(Action<TraceEventType, string> logMethod, IUnityContainer container)
        {
            // Attached before any Resolve, so dependencies that the runtime fails to find can be
            // loaded from the module's directory while the services below are built.
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

            RegisterServices(container);
            container
                .RegisterType<ITranslationManager, TranslationManager>(new ContainerControlledLifetimeManager())
                .RegisterType<IModalWindowManager, ModalWindowManager>(new ContainerControlledLifetimeManager())
                .RegisterType<IMessageBoxService, MessageBoxService>(new ContainerControlledLifetimeManager())
                .RegisterType<IMainWindowViewModel, MainWindowViewModel>(new ContainerControlledLifetimeManager())
                .RegisterType<IPrintingWindowViewModel, PrintingWindowViewModel>(new ContainerControlledLifetimeManager());

            // Each Resolve here creates the single instance that the container keeps returning
            // afterwards. The logger gets the host's log method before the other services are
            // resolved.
            container.Resolve<ILogger>().Initialize(logMethod);
            container.Resolve<ITranslationManager>().LoadLanguages(FileUtils.GetAbsolutePath("Translations"));
            // The window manager uses the container as its factory, so each registered window gets
            // its view model from these registrations.
            container.Resolve<IModalWindowManager>()
                .SetResolveMethod(type => container.Resolve(type))
                .RegisterWindow<MainWindow, IMainWindowViewModel>()
                .RegisterWindow<PrintingWindow, IPrintingWindowViewModel>();

            KeyboardUtils.ToggleAccessibilityShortcutKeys(false);
            // These are set only after every step above has succeeded, so an exception leaves the
            // module uninitialized and Cleanup will then throw.
            _container = container;
            _isInitialized = true;
        }

        /// <summary>
        /// Registers the services that hold the module's data and settings; each is one instance
        /// for the container.
        /// </summary>
        public static void RegisterServices(IUnityContainer container)
        {
            SettingsBootstrapper.RegisterTypes(container);
            container
                .RegisterType<ILogger, Logger>(new ContainerControlledLifetimeManager())
                .RegisterType<ICommandAvailability, CommandAvailability>(new ContainerControlledLifetimeManager())
                .RegisterType<IPatientProvider, PatientProvider>(new ContainerControlledLifetimeManager())
                .RegisterType<SessionDataService>(new ContainerControlledLifetimeManager())
                .RegisterType<ISessionDataProvider, SessionDataService>()
                .RegisterType<ISessionDataPersistenceOperations, SessionDataService>()
                .RegisterType<IUserSettingsPersistenceOperations, UserSettingsPersistence>(new ContainerControlledLifetimeManager())
                .RegisterType<ILocalSettingsPersistenceOperations, LocalSettingsPersistence>(new ContainerControlledLifetimeManager());
        }

        public void Cleanup()
        {
            // Cleanup throws if it is called twice or before Initialize.
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Module is not initialized");
            }

            KeyboardUtils.ToggleAccessibilityShortcutKeys(true);
            _container = null;            
            _isInitialized = false;
        }

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
        }

        /// <summary>
        /// Runs for each assembly name the runtime could not bind. A null return lets that load
        /// fail as usual.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return FileUtils.LoadAssembly(args.Name);
        }
    }
}
