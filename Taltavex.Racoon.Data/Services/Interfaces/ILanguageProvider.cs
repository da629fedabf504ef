/*
 * Contract for the UI language: the cultures on offer, the selected one, and a Load step, with
 * property-change notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;



namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public interface ILanguageProvider : INotifyPropertyChanged
    {
        List<CultureInfo> AvailableLanguages { get; }
        CultureInfo SelectedLanguage { get; set; }

        void Load();
    }
}
