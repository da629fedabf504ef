/*
 * Contract for an open-file dialog: set file types and multiselect, call ShowDialog, then read
 * selected names.
 */
using CommonToolkit.MVVM.Contract;
using System.Collections.Generic;
namespace CommonToolkit.MVVM.Contract
{
    public interface IOpenFileDialogService
    {
        IEnumerable<string> SelectedFileNames { get; }

        IEnumerable<FileType> FileTypes { get; set; }

        bool Multiselect { get; set; }

        bool ShowDialog();
    }
}
