/*
 * Code-behind for the modal note editor window; it only loads its markup, and NotepadWrapper pairs
 * it with NotepadWindowViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using CommonToolkit.MVVM.Infrastructure;
using Unity;
using Taltavex.Notepad.Main.ViewModels;
using System.Windows.Threading;

namespace Taltavex.Notepad.Main.Views
{
    /// <summary>
    /// Interaction logic for NotepadWindow.xaml
    /// </summary>
    public partial class NotepadWindow : CommandWindow
    {
        public NotepadWindow()
        {
            InitializeComponent();
        }
    }
}
