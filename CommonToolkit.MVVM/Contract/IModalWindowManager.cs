using System;
using System.Windows;

namespace CommonToolkit.MVVM.Contract
{
    /// <summary>
    /// Shows registered windows modally with their view model as DataContext; registration and an
    /// owner must come before showing.
    /// </summary>
    public interface IModalWindowManager
    {
        /// <summary>
        /// Wenn die Window-Instanz und der VM dafuer via DI-Container erzeugt werden sollen
        /// </summary>
        /// <param name="resolver">Die Methode die den DI-Container aufruft um die Instanzen zu erzeugen</param>
        IModalWindowManager SetResolveMethod(Func<Type,  object> resolver);

        /// <param name="isSingleton"> Definiert of Window-Instanz bei mehrmaliger Verwendung wiederverwendet wird</param>
        IModalWindowManager RegisterWindow<W, VM>(bool isSingleton = false)
            where W : System.Windows.Window, IWindow
            where VM : IWindowViewModel;

        /// <summary>
        /// Der Behaelter der Windows und ViwModel
        /// </summary>
        void SetOwnerWindow(Window ownerWindow);

        /// <summary>
        /// Alternative - HWND wird verwendet wenn Window fuer WindowManager nicht erreichbar sind
        /// </summary>
        void SetOwnerWindow(IntPtr ownerHWND);

        /// <summary>
        /// Zeigt ein Window als Modal mit dem ViewModel als DataContext an
        /// </summary>
        void ShowModalWindow<VM>() where VM : IWindowViewModel;

        /// <summary>
        /// Zeigt ein Window als Modal mit dem ViewModel als DataContext an
        /// </summary>
        void ShowModalWindow(Type viewModelType);

        /// <summary>
        /// The window events below let callers hook into creation, loading, opening, key handling
        /// and activation changes.
        /// </summary>
        event EventHandler<WindowEventArgs> WindowCreated;

        event EventHandler<WindowEventArgs> WindowLoaded;

        event EventHandler<WindowEventArgs> WindowOpening;

        event EventHandler<StandardKeyActionEventArgs> StandardKeyAction;
        event EventHandler<RawKeyActionEventArgs> RawKeyAction;

        event EventHandler<WindowIsActiveChangedEventArgs> WindowIsActiveChanged;

        /// <summary>
        /// Wenn ein Window verwendet wird das wiederverwendbar ist kann damit direkt wieder auf das Window navigiert werden
        /// vor dem OpenXWindow auch eine X-Taste moeglich.
        /// Navigation ist eine einbahnstrasse. Will der Benutzer wieder zurueck, muss er das selbe Fenster nochmals oeffnen!
        /// </summary>
        void NavigateToWindow<VM>() where VM : IWindowViewModel;

        /// <summary>
        /// By default, closing the last open window also closes the application.
        /// </summary>
        void CloseCurrentWindow(bool closeApplicationIfLast = true);

        /// <summary>
        /// Current window and view model refer to the window now shown; file dialogs use
        /// CurrentWindow as their owner.
        /// </summary>
        Window CurrentWindow { get; }
        Window MainWindow { get; }

        IWindowViewModel CurrentViewModel { get; }
    }
}
