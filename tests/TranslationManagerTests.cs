using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Implementation.Localization;
using Xunit;

namespace Taltavex.Tests
{
    public class TranslationManagerTests : IDisposable
    {
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        private static ITranslationManager Load(string uiCulture)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(uiCulture);
            ITranslationManager manager = new TranslationManager();
            manager.LoadLanguages(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Translations"));
            return manager;
        }

        [Fact]
        public void LoadsEveryFileAndLooksTextsUpInTheCurrentLanguage()
        {
            var manager = Load("fr-FR");

            Assert.Equal(new[] { "de", "en" }, manager.AllLanguages.ConvertAll(c => c.Name).OrderBy(n => n));
            Assert.Equal("en", manager.CurrentLanguage.Name);
            Assert.Equal("Confirm", manager["MessageTitle_Confirm"]);
            Assert.Equal("NOAH 4.1 or newer is needed.", manager["MessageBody_NOAHVersionTooOld", 4, 1]);
            Assert.Equal("Bestätigen", manager["MessageTitle_Confirm", new CultureInfo("de")]);
        }

        [Fact]
        public void StartsWithTheParentOfTheUiCulture()
        {
            Assert.Equal("de", Load("de-AT").CurrentLanguage.Name);
        }

        [Fact]
        public void SwitchingLanguageRaisesTheEventAndSetsTheThreadCulture()
        {
            var manager = Load("en-US");
            CultureInfo raised = null;
            manager.CurrentLanguageChanged += (s, e) => raised = e.NewCulture;

            manager.CurrentLanguage = new CultureInfo("de");

            Assert.Equal("de", raised.Name);
            Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("NOAH 4.1 oder neuer ist erforderlich.", manager["MessageBody_NOAHVersionTooOld", 4, 1]);
        }

        [Fact]
        public void AnUnknownIdOrLanguageGivesTheIdBack()
        {
            var manager = Load("en");

            Assert.Equal("Nothing_Here", manager["Nothing_Here"]);
            Assert.Equal("MessageTitle_Confirm", manager["MessageTitle_Confirm", new CultureInfo("ru")]);
        }

        [Fact]
        public void AFolderWithNoLanguageCannotBeLoaded()
        {
            var empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                Assert.Throws<InvalidOperationException>(() => new TranslationManager().LoadLanguages(empty));
                Assert.Throws<InvalidOperationException>(() => new TranslationManager().CurrentLanguage);
            }
            finally
            {
                Directory.Delete(empty);
            }
        }
    }
}
