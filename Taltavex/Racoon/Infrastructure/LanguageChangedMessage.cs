/*
 * Carries the culture a language switch moved to, sent through the messenger so subscribers can
 * refresh localized content.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Taltavex.Racoon.Infrastructure;

/// <summary>
/// Message passed when the language changed.
/// </summary>
public class LanguageChangedMessage : MessageBase
{
    #region Language

    private System.Globalization.CultureInfo newLanguage;

    public LanguageChangedMessage(System.Globalization.CultureInfo language)
    {
        NewLanguage = language;
    }

    public System.Globalization.CultureInfo NewLanguage
    {
        get
            => newLanguage;

        // The private setter fixes the culture once the constructor assigns it.
        private set
            => newLanguage = value;
    }

    #endregion
}
