/*
 * Registers the application's shared services in a Unity container, each as one container-wide
 * instance: the default MVVM Light messenger, plus the modal window, translation, file dialog and
 * message box services mapped to their toolkit implementations. Call RegisterTypes before
 * resolving anything that depends on these interfaces.
 */
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Implementation;
using CommonToolkit.MVVM.Implementation.Localization;
using GalaSoft.MvvmLight.Messaging;
using Unity;
using Unity.Lifetime;

namespace Taltavex.Racoon.Infrastructure;

/// <summary>
/// Bootstrapping for common infrastructure code, eg. registration
/// of various core components for the application.
/// </summary>
public class InfrastructureBootstrapper
{
    #region Registration

    public static void RegisterTypes(IUnityContainer container)
    {
        // The existing static Messenger.Default is registered, so every resolved IMessenger is
        // that same shared messenger.
        container
            .RegisterInstance<IMessenger>(Messenger.Default, new ContainerControlledLifetimeManager())
        ;

        // ContainerControlledLifetimeManager makes the container build one instance on first
        // resolve and return it afterwards.
        container
            .RegisterType<IModalWindowManager, ModalWindowManager>(new ContainerControlledLifetimeManager())
        ;

        container
            .RegisterType<ITranslationManager, TranslationManager>(new ContainerControlledLifetimeManager())
        ;

        container
            .RegisterType<IOpenFileDialogService, OpenFileDialogService>(new ContainerControlledLifetimeManager())
        ;

        container
            .RegisterType<ISaveFileDialogService, SaveFileDialogService>(new ContainerControlledLifetimeManager())
        ;

        container
            .RegisterType<IMessageBoxService, MessageBoxService>(new ContainerControlledLifetimeManager())
        ;
    }

    #endregion
}
