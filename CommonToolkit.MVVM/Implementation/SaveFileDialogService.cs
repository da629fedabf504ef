/*
 * Wraps one Win32 SaveFileDialog instance behind ISaveFileDialogService, reused across calls so
 * FileName persists between them. Each ShowDialog rebuilds the filter from FileTypes and owns the
 * dialog by the window manager's current window; the chosen filter index then maps back to a
 * FileType.
 */
using System.Collections.Generic;
using System.Linq;
using CommonToolkit.MVVM.Contract;
using Microsoft.Win32;

namespace CommonToolkit.MVVM.Implementation
{
    public class SaveFileDialogService : ISaveFileDialogService
    {
        private IModalWindowManager _windowManager;
        private SaveFileDialog _dialog = new SaveFileDialog();

        public SaveFileDialogService(IModalWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public string FileName
        {
            get { return _dialog.FileName; }
            set { _dialog.FileName = value; }
        }

        public FileType SelectedFileType
        {
            get
            {
                // FilterIndex is 1-based, so it is shifted to a 0-based position in FileTypes:
                // FilterIndex 2 gives ElementAt(1).
                int i = _dialog.FilterIndex - 1;
                return FileTypes.ElementAt(i);
            }
        }

        public IEnumerable<FileType> FileTypes
        {
            get;
            set;
        }

        public string DefaultFileName { get; set; }

        public bool ShowDialog()
        {
            System.Windows.Window ownerWindow = _windowManager.CurrentWindow;
            string filter = FileType.CreateDialogFilter(FileTypes);
            _dialog.Filter = filter;
            // ShowDialog with an owner returns a nullable bool; Value unwraps it.
            return _dialog.ShowDialog(ownerWindow).Value;
        }
    }
}
