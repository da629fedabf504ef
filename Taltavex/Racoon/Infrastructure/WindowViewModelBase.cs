using System;
using CommonToolkit.MVVM.Contract;
using Microsoft.Practices.Unity;
using Diagnostics;

namespace Taltavex.Racoon.Infrastructure;

/// <summary>
/// Base class for standard window view model.
/// </summary>
public abstract class WindowViewModelBase : ObservableObjectBase, IWindowViewModel
{
    #region Window handling

    private bool isWindowOpened;
    private IModalWindowManager windowManager;

    /// <summary>
    /// The window manager opens the window registered for this view model's runtime type, not for a
    /// base type.
    /// </summary>
    protected void OpenRegisteredWindow()
    {
        // Opening an already open window throws instead of stacking a second modal for the same
        // view model.
        if (isWindowOpened)
        {
            throw new InvalidOperationException(ErrorMessages.GetString(0));
        }

        WindowManager.ShowModalWindow(GetType());
    }

    protected void CloseRegisteredWindow(bool closeApplicationIfLast = true)
    {
        if (!isWindowOpened)
        {
            throw new InvalidOperationException(ErrorMessages.GetString(52));
        }

        // Only the topmost window can be closed, and only by a view model of its exact type, since
        // the manager closes whichever window is current.
        if (WindowManager.CurrentViewModel.GetType() != GetType())
        {
            throw new InvalidOperationException(ErrorMessages.GetString(96));
        }

        WindowManager.CloseCurrentWindow(closeApplicationIfLast);
    }

    /// <summary>
    /// Stub for method that is invoked in case window was opened.
    /// </summary>
    protected virtual void OnWindowOpened()
    {
    }

    /// <summary>
    /// Stub for method that is invoked in case window was closed.
    /// </summary>
    protected virtual void OnWindowClosed()
    {
    }

    #endregion

    #region WindowManager

    /// <summary>
    /// Service for window management.
    /// </summary>
    [Dependency]
    public IModalWindowManager WindowManager {
        protected get {
            return windowManager;
        }
        set {
            windowManager = value;
        }
    }

    #endregion

    #region IsWindowOpened

    /// <summary>
    /// Returns true if window controlled by this view model is opened.
    /// </summary>
    public bool IsWindowOpened {
        // The getter only reports the flag; the window manager is expected to set it so the open
        // and close hooks run.
        get {
            return isWindowOpened;
        }
        // Every assignment runs a hook, even if the value has not changed, so setting true twice
        // calls OnWindowOpened twice.
        set {
            isWindowOpened = value;

            if (isWindowOpened)
            {
                OnWindowOpened();
            }
            else
            {
                OnWindowClosed();
            }
        }
    }

    #endregion
}
