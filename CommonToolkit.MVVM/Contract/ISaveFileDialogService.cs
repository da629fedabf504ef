/*
 * Contract for a save-file dialog: set types and name, call ShowDialog, read name and chosen type.
 */
using CommonToolkit.MVVM.Contract;
using System.Collections.Generic;
namespace CommonToolkit.MVVM.Contract
{
    public interface ISaveFileDialogService
    {
        string FileName { get; set; }

        FileType SelectedFileType { get; }

        IEnumerable<FileType> FileTypes { get; set; }

        bool ShowDialog();
    }
}
