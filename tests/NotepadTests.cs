using System;
using System.IO;
using System.Text;
using CommonToolkit.MVVM.Implementation.Localization;
using Taltavex.Notepad.Main.ViewModels;
using Taltavex.Racoon.Modules.AddInView;
using Taltavex.Racoon.Modules.AddInView.Contracts;
using Xunit;

namespace Taltavex.Tests
{
    public class NotepadTests
    {
        private class HostCallback : IRacoonCallback
        {
            public byte[] Data;
            public IDataType Type;

            public void SaveSessionData(byte[] data, IDataType type)
            {
                Data = data;
                Type = type;
            }

            public void SaveUserSettings(byte[] data) { throw new NotSupportedException(); }
            public void SaveLocalSettings(byte[] data) { throw new NotSupportedException(); }
            public void CreateEmptyAction() { throw new NotSupportedException(); }
            public string GenerateLocalPath() { throw new NotSupportedException(); }
            public Guid LoadResourceAsync(int resourceId) { throw new NotSupportedException(); }
            public Guid SaveResourceAsync(IResourceRecord resource) { throw new NotSupportedException(); }
            public void RemoveResource(int resourceId) { throw new NotSupportedException(); }
        }

        [Fact]
        public void AddInSaveSendsTheNoteToTheHostAsUtf8AndReadOnlyModeReachesTheEditor()
        {
            var viewModel = new NotepadWindowViewModel();
            var host = new HostCallback();

            viewModel.Load("Hörtest ok", AccessMode.ReadOnly, host);
            viewModel.Text += "!";
            viewModel.SaveCommand.Execute(null);

            Assert.True(viewModel.IsReadOnly);
            Assert.True(viewModel.IsWorking);
            Assert.Equal("Hörtest ok!", Encoding.UTF8.GetString(host.Data));
            Assert.NotNull(host.Type);

            viewModel.SaveCompleted(true);
            Assert.False(viewModel.IsWorking);
        }

        [Theory]
        [InlineData("Translations")]
        [InlineData("Translations/Notepad")]
        public void BothTranslationFoldersHoldEveryTextTheNotepadShows(string folder)
        {
            var manager = new TranslationManager();
            manager.LoadLanguages(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));

            foreach (var id in new[] { "Text_ModuleName", "Window_Printing", "MessageTitle_ConfirmOperation",
                "MessageBody_UnsavedChanges", "MessageTitle_OperationError", "MessageBody_UnableToSave" })
            {
                Assert.NotEqual(id, manager[id]);
            }
        }
    }
}
