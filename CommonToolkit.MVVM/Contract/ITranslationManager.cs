/*
 * Contract for a translation service that loads languages from a path and lists them. It holds a
 * current culture and looks up strings by id, optionally formatted with arguments or for a given
 * culture. Events signal loaded languages and culture changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace CommonToolkit.MVVM.Contract
{
    public interface ITranslationManager : INotifyPropertyChanged
    {
        void LoadLanguages(string path);

        List<CultureInfo> AllLanguages { get; }

        CultureInfo CurrentLanguage { get; set; }
        
        string this[string id] { get; }
        string this[string id, params object[] args]  { get; }
        string this[string id, CultureInfo language, params object[] args] { get; }

        event EventHandler<CurrentLanguageChangedEventArgs> CurrentLanguageChanged;

        event EventHandler LanguagesLoaded;
    }
}
