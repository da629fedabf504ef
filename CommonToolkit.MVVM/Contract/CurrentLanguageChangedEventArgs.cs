/*
 * Carries the culture that has just become current, raised by TranslationManager after it has
 * switched the thread's cultures to it.
 */
using System;
using System.Globalization;

namespace CommonToolkit.MVVM.Contract
{
    public class CurrentLanguageChangedEventArgs : EventArgs
    {
        public CurrentLanguageChangedEventArgs(CultureInfo newCulture)
        {
            NewCulture = newCulture;
        }

        public CultureInfo NewCulture { get; private set; }
    }
}
