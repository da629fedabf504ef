/*
 * Opens WPF windows bound to view models as nested modal dialogs, keeping a stack in which each
 * new window is owned by the one beneath it, and the bottom one optionally by a native root window
 * handle. SetResolveMethod must come first, because registering and showing both resolve view
 * models through it. RegisterWindow maps each resolved view model instance either to a window type
 * built anew on every show or to one prebuilt window that hides on close. Lookups are keyed by
 * that instance, so a later show finds its registration only when the resolver returns an equal
 * instance. ShowModalWindow pushes the window, hooks key, activation and load handlers, blocks in
 * ShowDialog, then unhooks and pops. The manager re-raises those handlers' events through its own
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Utils;

namespace CommonToolkit.MVVM.Implementation
{
    public class ModalWindowManager : IModalWindowManager
    {
        /// <summary>
        /// Native owner of the bottom window; while set, closing the last window never shuts the
        /// application down.
        /// </summary>
        private IntPtr? _rootWindowHWND = null;

        /// <summary>
        /// Shown windows with the innermost on top; the top window becomes Owner of the next window
        /// shown.
        /// </summary>
        private readonly Stack<Window> _windowStack = new Stack<Window>();

        /// <summary>
        /// View models whose window type is instantiated again on each show.
        /// </summary>
        private readonly Dictionary<IWindowViewModel, Type> _instanceWindows = new Dictionary<IWindowViewModel, Type>();

        /// <summary>
        /// View models tied to one window created at registration and reused on every show.
        /// </summary>
        private readonly Dictionary<IWindowViewModel, Window> _singletonWindows = new Dictionary<IWindowViewModel, Window>();

        /// <summary>
        /// One raw key handler per shown window, pushed and popped in the same nesting order as
        /// _windowStack.
        /// </summary>
        private readonly Stack<RawKeyHandler> _rawKeyHandlers = new Stack<RawKeyHandler>();



        /// <summary>
        /// Null until SetResolveMethod; GetViewModel throws while it is unset.
        /// </summary>
        private Func<Type, Object> _resolver;

        public IModalWindowManager SetResolveMethod(Func<Type, Object> resolver)
        {
            this._resolver = resolver;
            return this;
        }

        /// <summary>
        /// The view model is resolved at registration, and a singleton window is created here, so
        /// WindowCreated fires now rather than at first show. Registering the same instance twice
        /// in one mode throws from Dictionary.Add.
        /// </summary>
        public IModalWindowManager RegisterWindow<W, VM>(Boolean isSingleton = false)
            where W : Window, IWindow
            where VM : IWindowViewModel
        {
            IWindowViewModel vm = this.GetViewModel(typeof(VM));
            Type windowType = typeof(W);

            if (isSingleton)
            {
                Window window = this.CreateWindow(windowType, vm);
                this._singletonWindows.Add(vm, window);
            }
            else
            {
                this._instanceWindows.Add(vm, windowType);
            }

            return this;
        }

        public void ShowModalWindow<VM>() where VM : IWindowViewModel
        {
            this.ShowModalWindow(typeof(VM));
        }

        /// <summary>
        /// Blocks until the window closes; windows opened from it run their whole ShowModalWindow
        /// inside this call.
        /// </summary>
        public void ShowModalWindow(Type viewModelType)
        {
            IWindowViewModel vm = this.GetViewModel(viewModelType);
            Window window = this.GetWindow(vm);

            if (_windowStack.Count > 0)
            {
                // Use nested level
                window.Owner = _windowStack.Peek();
            }
            else
            {
                // Only the first window of a stack reaches here; OnExplicitShutdown keeps the
                // application alive as these dialogs close, leaving shutdown to
                // CloseCurrentWindow.
                if (Application.Current != null)
                {
                    Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                }

                if (_rootWindowHWND != null)
                {
                    // WindowInteropHelper sets a Win32 owner, which lets the dialog belong to a
                    // window outside WPF, such as a hosting application's window.
                    WindowInteropHelper ownerHelper = new WindowInteropHelper(window);
                    ownerHelper.Owner = _rootWindowHWND.Value;
                }
            }



            // Pushed before ShowDialog so that while it is open it is CurrentWindow and owns
            // anything it opens.
            this._windowStack.Push(window);
            vm.IsWindowOpened = true;


            // Hooked before ShowDialog so the first Loaded and Activated events are reported.
            this.PrepareWindow(window);

            if (WindowOpening != null)
            {
                this.WindowOpening(this, new WindowEventArgs(window));
            }

            window.ShowDialog();

            // A window closed by its own title bar did not go through CloseCurrentWindow, so it
            // still stands on the stack and would become the next window's owner.
            if (this._windowStack.Count > 0 && this._windowStack.Peek() == window)
            {
                this._windowStack.Pop();
            }

            vm.IsWindowOpened = false;

            // Must run once per show: singleton windows are reused, and skipping this would stack
            // duplicate subscriptions.
            this.CleanupWindow(window);
        }


        /// <summary>
        /// Raised by CreateWindow once the DataContext is set; for singletons that happens during
        /// RegisterWindow.
        /// </summary>
        public event EventHandler<WindowEventArgs> WindowCreated;

        public event EventHandler<WindowEventArgs> WindowLoaded;

        public event EventHandler<WindowEventArgs> WindowOpening;

        /// <summary>
        /// Carries key presses without auto-repeat and every release, from any window this manager
        /// shows.
        /// </summary>
        public event EventHandler<StandardKeyActionEventArgs> StandardKeyAction;

        public event EventHandler<RawKeyActionEventArgs> RawKeyAction;

        public event EventHandler<WindowIsActiveChangedEventArgs> WindowIsActiveChanged;



        /// <summary>
        /// Pops and force-closes every stacked window from the innermost out, then opens VM as the
        /// first window of a fresh stack, so it again gets root ownership and the shutdown mode.
        /// </summary>
        public void NavigateToWindow<VM>()
            where VM : IWindowViewModel
        {
            // Close all windows of current stack
            while (this._windowStack.Count > 0)
            {
                Window windowOfWindowStack = this._windowStack.Pop();

                (windowOfWindowStack as IWindow).ForceClose();
            }

            // open new stack
            this.ShowModalWindow<VM>();
        }

        /// <summary>
        /// Popping before ForceClose means the top-of-stack check after ShowDialog in
        /// ShowModalWindow finds nothing left to pop. Throws when no window is open.
        /// </summary>
        public void CloseCurrentWindow(Boolean closeApplicationIfLast = true)
        {
            // Nothing active
            if (this._windowStack.Count == 0)
            {
                throw new InvalidOperationException("No window is opened");
            }

            // Get most inner level (latest)
            Window window = this._windowStack.Pop();

            // Validation
            Window owner = window.Owner;

            if (window.Owner != owner)
            {
                throw new InvalidOperationException("Window stack is invalid");
            }

            (window as IWindow).ForceClose();


            // If we have no owner left, then stop application
            if (this._windowStack.Count == 0 && !this._rootWindowHWND.HasValue)
            {
                // Passing false closes the last dialog without ending the application.
                if (closeApplicationIfLast && Application.Current != null)
                {
                    Application.Current.Shutdown();
                }
            }
        }

        public void SetOwnerWindow(Window ownerWindow)
        {
            // WindowInteropHelper.Handle is IntPtr.Zero until the window's native source exists,
            // so pass a window that has already been shown.
            IntPtr hwnd = new WindowInteropHelper(ownerWindow).Handle;

            this.SetOwnerWindow(hwnd);
        }

        public void SetOwnerWindow(IntPtr ownerHWND)
        {
            // Applies only to the next bottom window; windows already open keep their owners.
            this._rootWindowHWND = ownerHWND;
        }

        private Window CreateWindow(Type windowType, IWindowViewModel vm)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the window
            // type.
            Window newWindow = (Window)Activator.CreateInstance(windowType);
            newWindow.Name = windowType.Name;
            newWindow.DataContext = vm;


            if (this.WindowCreated != null)
            {
                this.WindowCreated(this, new WindowEventArgs(newWindow));
            }

            return newWindow;
        }

        private Window GetWindow(IWindowViewModel vm)
        {
            // Instance registrations are checked first, so a view model registered both ways
            // always gets a fresh window.
            if (this._instanceWindows.ContainsKey(vm))
            {
                Type windowType = this._instanceWindows[vm];

                Window window = this.CreateWindow(windowType, vm);

                (window as IWindow).HideOnClose = false;

                return window;
            }

            if (this._singletonWindows.ContainsKey(vm))
            {
                Window singletonWindow = this._singletonWindows[vm];

                (singletonWindow as IWindow).HideOnClose = true;

                return singletonWindow;
            }

            throw new InvalidOperationException("Window is not registered");
        }

        private IWindowViewModel GetViewModel(Type viewModelType)
        {
            // The type check runs before the resolver call, so a wrong type fails even when no
            // resolver is set.
            if (!typeof(IWindowViewModel).IsAssignableFrom(viewModelType))
            {
                throw new InvalidOperationException("Must be a subtype of IWindowViewModel");
            }

            if (this._resolver == null)
            {
                throw new InvalidOperationException("SetResolveMethod must be called first");
            }

            Object vm = this._resolver(viewModelType);

            // Throws InvalidCastException if the resolver returns an object that is not an
            // IWindowViewModel.
            return (IWindowViewModel)vm;
        }

        public Window CurrentWindow
        {
            get
            {
                if (this._windowStack.Count > 0)
                {
                    return this._windowStack.Peek();
                }

                return null;
            }
        }

        public Window MainWindow
        {
            get
            {
                // Stack enumeration runs from top to bottom, so LastOrDefault yields the first
                // window pushed; null when empty.
                return this._windowStack.LastOrDefault();
            }
        }

        public IWindowViewModel CurrentViewModel
        {
            get
            {
                Window window = this.CurrentWindow;

                if (window != null)
                {
                    // CreateWindow set this DataContext to the view model; the cast fails if
                    // something has replaced it with another type.
                    return (IWindowViewModel)window.DataContext;
                }

                return null;
            }
        }

        private void PreviewWindowKeyDown(Object sender, System.Windows.Input.KeyEventArgs e)
        {
            // IsRepeat skips auto-repeat, so subscribers get one Pressed per physical press;
            // releases below are never filtered.
            if (!e.IsRepeat && this.StandardKeyAction != null)
            {
                this.StandardKeyAction(this, new StandardKeyActionEventArgs((Window)sender, e, KeyActionType.Pressed));
            }
        }

        private void PreviewWindowKeyUp(Object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (this.StandardKeyAction != null)
            {
                this.StandardKeyAction(this, new StandardKeyActionEventArgs((Window)sender, e, KeyActionType.Released));
            }
        }

        private void RawKeyDown(Object sender, RawKeyEventArgs e)
        {
            if (!e.IsRepeat && this.RawKeyAction != null)
            {
                this.RawKeyAction(this, new RawKeyActionEventArgs((Window)sender, e, KeyActionType.Pressed));
            }
        }

        private void RawKeyUp(Object sender, RawKeyEventArgs e)
        {
            if (this.RawKeyAction != null)
            {
                this.RawKeyAction(this, new RawKeyActionEventArgs((Window)sender, e, KeyActionType.Released));
            }
        }

        private void HandleWindowActivated(Object sender, EventArgs e)
        {
            if (this.WindowIsActiveChanged != null)
            {
                this.WindowIsActiveChanged(this, new WindowIsActiveChangedEventArgs((Window)sender, true));
            }
        }

        private void HandleWindowDeactivated(Object sender, EventArgs e)
        {
            if (this.WindowIsActiveChanged != null)
            {
                this.WindowIsActiveChanged(this, new WindowIsActiveChangedEventArgs((Window)sender, false));
            }
        }

        private void HandleWindowLoaded(Object sender, RoutedEventArgs e)
        {
            if (this.WindowLoaded != null)
            {
                this.WindowLoaded(this, new WindowEventArgs((Window)sender));
            }
        }

        private void PrepareWindow(Window window)
        {
            window.PreviewKeyDown += this.PreviewWindowKeyDown;
            window.PreviewKeyUp += this.PreviewWindowKeyUp;

            window.Activated += this.HandleWindowActivated;
            window.Deactivated += this.HandleWindowDeactivated;

            window.Loaded += this.HandleWindowLoaded;


            // Each window gets its own handler whose raw key events are forwarded through
            // RawKeyAction.
            RawKeyHandler rawKeyHandler = new RawKeyHandler(window);
            rawKeyHandler.RawKeyDown += this.RawKeyDown;
            rawKeyHandler.RawKeyUp += this.RawKeyUp;

            this._rawKeyHandlers.Push(rawKeyHandler);
        }

        private void CleanupWindow(Window window)
        {
            window.PreviewKeyDown -= this.PreviewWindowKeyDown;
            window.PreviewKeyUp -= this.PreviewWindowKeyUp;

            window.Activated -= this.HandleWindowActivated;
            window.Deactivated -= this.HandleWindowDeactivated;

            window.Loaded -= this.HandleWindowLoaded;


            // Pops the top handler instead of searching by window; this is correct because dialogs
            // return in the reverse order they opened.
            RawKeyHandler rawKeyHandler = this._rawKeyHandlers.Pop();
            rawKeyHandler.RawKeyDown -= this.RawKeyDown;
            rawKeyHandler.RawKeyUp -= this.RawKeyUp;

            rawKeyHandler.Dispose();
        }
    }
}
