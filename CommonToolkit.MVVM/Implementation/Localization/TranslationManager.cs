/*
 * Loads translation sets from XML files into a map keyed by culture, picks a starting language,
 * and serves translated, formatted strings through indexers that the UI binds to. LoadLanguages
 * must run first: apart from the design-mode paths, every read throws until it has. Setting
 * CurrentLanguage also switches the calling thread's cultures and raises change notifications, so
 * bindings on the indexer refresh. A design-mode instance skips loading and returns placeholder
 * text instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CommonToolkit.MVVM.Contract;
using MvvmFoundation.Wpf;

namespace CommonToolkit.MVVM.Implementation.Localization
{
    public class TranslationManager : ObservableObject, ITranslationManager
    {
        /// <summary>
        /// This instance never loads files, so reads return InvariantCulture and "T:" placeholders.
        /// Setting CurrentLanguage still throws, because _loaded stays false.
        /// </summary>
        public static ITranslationManager CreateInDesignMode()
        {
            return new TranslationManager {_isInDesignMode = true};
        }

        private void CheckLoaded()
        {
            if (!_loaded)
            {
                throw new InvalidOperationException("Languages not loaded, must call LoadLanguages() first.");
            }
        }

        private bool IsLanguageAvailable(CultureInfo language)
        {
            return _translations.ContainsKey(language);
        }

        /// <summary>
        /// Walks the Parent chain up to, but not including, the invariant culture. Example: "de-CH"
        /// yields ["de-CH", "de"].
        /// </summary>
        private static List<CultureInfo> GetMatchingCultures(CultureInfo culture)
        {
            var result = new List<CultureInfo>();

            while (culture != CultureInfo.InvariantCulture)
            {
                result.Add(culture);
                culture = culture.Parent;
            }

            return result;
        }

        /// <summary>
        /// The order of preference is the UI culture and its parents, then English, then the first
        /// loaded language, and the first one with a translation set wins. Example: UI "fr-CA" with
        /// sets for en and de picks "en". With no sets loaded, First() throws before the loop runs.
        /// </summary>
        private void SetInitialLanguage()
        {
            var currentCultures = GetMatchingCultures(CultureInfo.CurrentUICulture);
            currentCultures.Add(new CultureInfo("en"));
            currentCultures.Add(_translations.Keys.First());

            foreach (var culture in currentCultures)
            {
                if (IsLanguageAvailable(culture))
                {
                    CurrentLanguage = culture;
                    return;
                }
            }

            throw new InvalidOperationException("No language.");
        }

        /// <summary>
        /// A missing language or id falls back to returning the id itself with a console warning,
        /// so the UI shows the key instead of failing. A translation that is found is used as a
        /// composite format string with args, so a literal brace in a translation must be doubled.
        /// </summary>
        private string GetTranslation(string id, CultureInfo language, params object[] args)
        {
            if (_isInDesignMode)
            {
                return string.Format("T:{0}", id);
            }

            CheckLoaded();

            if (!IsLanguageAvailable(language))
            {
                Console.WriteLine(string.Format("WARNING: No translations for language {0}", language.Name));
                return id;
            }

            var translationMapping = _translations[language];

            if (translationMapping.HasTranslation(id))
            {
                var translation = translationMapping.GetTranslation(id);
                return string.Format(translation, args);
            }

            Console.WriteLine(string.Format("WARNING: No translation for language {0}, id: '{1}'.", language.Name, id));
            return id;
        }

        private readonly IDictionary<CultureInfo, TranslationMapping> _translations = new Dictionary<CultureInfo, TranslationMapping>();

        private bool _isInDesignMode;

        private bool _loaded;
        private CultureInfo _currentLanguage;

        public void LoadLanguages(string path)
        {
            // Each *.xml file in the folder is deserialized as a TranslationSet. Two files with
            // the same language name, or a second call, make Add throw on the duplicate culture.
            var files = Directory.GetFiles(path, "*.xml").ToList();
            var sets = from file in files select TranslationSet.Deserialize(file);

            foreach (var set in sets)
            {
                _translations.Add(new CultureInfo(set.LanguageName), new TranslationMapping(set));
            }

            // This is set before SetInitialLanguage, because the CurrentLanguage setter calls
            // CheckLoaded.
            _loaded = true;

            SetInitialLanguage();

            if (LanguagesLoaded != null)
                LanguagesLoaded(this, EventArgs.Empty);
        }

        public List<CultureInfo> AllLanguages
        {
            get
            {
                if (_isInDesignMode)
                {
                    return new List<CultureInfo>(){CultureInfo.InvariantCulture};
                }

                CheckLoaded();
                return _translations.Keys.ToList();
            }
        }

        public CultureInfo CurrentLanguage
        {
            get
            {
                if (_isInDesignMode)
                {
                    return CultureInfo.InvariantCulture;
                }

                CheckLoaded();
                return _currentLanguage;
            }
            set
            {
                CheckLoaded();
                // Assigning the current culture again does nothing, so no notifications or events
                // are raised.
                if (_currentLanguage != value)
                {
                    _currentLanguage = value;
                    RaisePropertyChanged("CurrentLanguage");
                    // "Item[]" tells WPF bindings that all indexer values changed, so every bound
                    // translation re-reads in the new language.
                    RaisePropertyChanged("Item[]");

                    // Formatting and culture-sensitive lookups then follow the chosen language,
                    // but only on the thread that set it.
                    Thread.CurrentThread.CurrentCulture = value;
                    Thread.CurrentThread.CurrentUICulture = value;

                    if (CurrentLanguageChanged != null)
                    {
                        CurrentLanguageChanged(this, new CurrentLanguageChangedEventArgs(_currentLanguage));
                    }
                }
            }
        }

        /// <summary>
        /// Each indexer resolves through GetTranslation, so the design-mode placeholder and the
        /// fallback to the id apply to all three.
        /// </summary>
        public string this[string id]
        {
            get
            {
                return GetTranslation(id, _currentLanguage);
            }
        }

        public string this[string id, CultureInfo language, params object[] args]
        {
            get
            {
                return GetTranslation(id, language, args);
            }
        }

        public string this[string id, params object[] args]
        {
            get
            {
                return GetTranslation(id, _currentLanguage, args);
            }
        }
        

        public event EventHandler<CurrentLanguageChangedEventArgs> CurrentLanguageChanged;
        public event EventHandler LanguagesLoaded;
    }
}
