using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Taltavex.Notepad.Main.Views
{
	/// <summary>
	/// Interaction logic for NotepadControl.xaml
	/// </summary>
	public partial class NotepadControl : UserControl
	{
		public NotepadControl()
		{
			InitializeComponent();
		}
	}
}
