/*
 * Base view model whose services Unity fills in by property injection. Assigning the messenger
 * subscribes the instance to LanguageChangedMessage, routed to the OnLanguageChanged hook, then
 * calls RegisterMessages for subclass subscriptions. Dispose removes both.
 */
using System;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Infrastructure;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Unity;

namespace Taltavex.Racoon.Infrastructure;

/// <summary>
/// Inherite this class to support common functionality
/// expected from view models.
/// </summary>
public abstract class ObservableObjectBase : AbstractViewModel, IDisposable
{
    #region Lifetime

    private IMessenger messenger;
    private ILogger logger;
    private IMessageBoxService messageBoxService;
    private IBackgroundOperations background;
    private ITranslationManager translation;

    protected virtual void OnLanguageChanged()
    {
    }

    protected virtual void RegisterMessages(IMessenger messenger)
    {
    }

    protected virtual void UnregisterMessages(IMessenger messenger)
    {
    }

    /// <summary>
    /// The subclass hook runs first, then Unregister(this) drops every remaining registration of
    /// this object, including the language subscription.
    /// </summary>
    public void Dispose()
    {
        UnregisterMessages(messenger);
        messenger.Unregister(this);
    }

    [Dependency]
    public ILogger Logger {
        get {
            return logger;
        }
        set {
            logger = value;
        }
    }

    #endregion

    #region MessageBox

    [Dependency]
    public IMessageBoxService MessageBoxService {
        get {
            return messageBoxService;
        }
        set {
            messageBoxService = value;
        }
    }

    #endregion

    #region Background

    [Dependency]
    public IBackgroundOperations Background {
        get {
            return background;
        }
        set {
            background = value;
        }
    }

    #endregion

    #region Messenger

    [Dependency]
    public IMessenger Messenger {
        // Only derived classes can read the messenger, while the public setter lets Unity inject
        // it.
        protected get {
            return messenger;
        }
        set {
            messenger = value;
            // Subscribing inside the setter means each assignment of a messenger adds these
            // registrations to that messenger.
            messenger.Register<LanguageChangedMessage>(this, OnLanguageChangedMessage);

            RegisterMessages(messenger);
        }
    }

    #endregion

    #region Translation

    [Dependency]
    public ITranslationManager Translation {
        get {
            return translation;
        }
        set {
            translation = value;
        }
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Adapts the message to the parameterless hook; the message's culture is not passed on.
    /// </summary>
    private void OnLanguageChangedMessage(LanguageChangedMessage e)
    {
        OnLanguageChanged();
    }

    #endregion
}
