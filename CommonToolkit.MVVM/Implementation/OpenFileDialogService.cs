/*
 * Wraps one reused OpenFileDialog. Callers set FileTypes and Multiselect, call ShowDialog, then
 * read SelectedFileNames. The filter is rebuilt from FileTypes on each ShowDialog, and the dialog
 * is owned by the window manager's current window.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using CommonToolkit.MVVM.Contract;

namespace CommonToolkit.MVVM.Implementation
{
    public class OpenFileDialogService : IOpenFileDialogService
    {
        public OpenFileDialogService(IModalWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public IEnumerable<string> SelectedFileNames
        {
            get { return _dialog.FileNames; }
        }

        public IEnumerable<FileType> FileTypes { get; set; }

        public bool Multiselect
        {
            get { return _dialog.Multiselect; }
            set { _dialog.Multiselect = value; }
        }

        public bool ShowDialog()
        {
            var window = _windowManager.CurrentWindow;

            // FileTypes must be set before showing, because CreateDialogFilter iterates over it.
            var filter = FileType.CreateDialogFilter(FileTypes);
            _dialog.Filter = filter;

            // The dialog returns true when the user confirmed a selection and false when it was
            // cancelled.
            return _dialog.ShowDialog(window).Value;
        }

        private readonly IModalWindowManager _windowManager;
        private readonly OpenFileDialog _dialog = new OpenFileDialog();
    }
}
