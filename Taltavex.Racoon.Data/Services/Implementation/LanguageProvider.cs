/*
 * Exposes the languages known to the translation system and keeps the chosen one in step with the
 * local settings file. After injection, Initialization subscribes to the translation manager's
 * language-change event, which is passed on as a property change and a LanguageChangedMessage.
 * Load must run before the list is used. It reads languages.xml beside the executing assembly,
 * copies the loaded cultures into AvailableLanguages, and applies the stored language.
 */
using System;
using System.Collections.Generic;
using CommonToolkit.MVVM.Contract;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Data.Settings.Interfaces;
using Taltavex.Racoon.Infrastructure;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Taltavex.Racoon.Data.Services.Implementation
{
    public class LanguageProvider : ObservableObjectBase, ILanguageProvider
    {
        private readonly List<CultureInfo> availableLanguages;

        public LanguageProvider()
        {
            this.availableLanguages = new List<CultureInfo>();
        }
        #region Dependencies

        [Dependency]
        public ITranslationManager TranslationManager { get; set; }

        [Dependency]
        public IRacoonLocalSettingsManager LocalSettings { get; set; }

        [InjectionMethod]
        public void Initialization()
        {
            TranslationManager.CurrentLanguageChanged += new EventHandler<CurrentLanguageChangedEventArgs>(OnCurrentLanguageChanged);
        }
        #endregion

        #region Implement ILanguageProvider

        public List<CultureInfo> AvailableLanguages { get { return this.availableLanguages; } }

        public CultureInfo SelectedLanguage
        {
            get
            {
                return Translation.CurrentLanguage;
            }
            set
            {
                // Setting the language also writes it to the local settings and saves them at
                // once.
                Translation.CurrentLanguage = value;
                SaveSelectedLanguageToSettings();
            }
        }
        public void Load()
        {
            TranslationManager.LoadLanguages(JoinPath("languages.xml"));

            foreach (CultureInfo lang in Translation.AllLanguages)
            {
                availableLanguages.Add(lang);
            }

            LoadSelectedLanguageFromSettings();
        }
        #endregion

        #region Private methods
        private static string JoinPath(string filename)
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return Path.Combine(path, filename);
        }

        private void LoadSelectedLanguageFromSettings()
        {
            string strLang = LocalSettings.GetValue(LocalSettingID.LanguageName);

            // On first run nothing is stored, so the language currently active in Translation is
            // saved and read back. If that language is null, the save throws
            // InvalidOperationException.
            if (string.IsNullOrEmpty(strLang))
            {
                SaveSelectedLanguageToSettings();
                strLang = LocalSettings.GetValue(LocalSettingID.LanguageName);
            }

            // Assigning through the property saves the setting again, even though it was just
            // read.
            SelectedLanguage = new CultureInfo(strLang);
        }

        private void SaveSelectedLanguageToSettings()
        {
            if (SelectedLanguage == null)
            {
                throw new InvalidOperationException("Language is not set");
            }
            
            LocalSettings.SetValue(LocalSettingID.LanguageName, SelectedLanguage.Name);
            LocalSettings.SaveSettings();
        }
        #endregion
        #region Translation event handlers
        private void OnCurrentLanguageChanged(object sender, CurrentLanguageChangedEventArgs e)
        {
            // This is raised from the manager's event rather than from the setter, so bound views
            // refresh whenever the manager reports a change.
            RaisePropertyChanged("SelectedLanguage");
            Messenger.Send(new LanguageChangedMessage(e.NewCulture));
        }
        #endregion

    }

 
}
