using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Taltavex.Notepad.Views
{
	/// <summary>
	/// Interaction logic for NotepadPreviewControl.xaml
	/// </summary>
	public partial class NotepadPreviewControl : UserControl
	{
		/// <summary>
		/// Declared in Taltavex.Notepad.Views, not in the Main namespace that the other views use.
		/// </summary>
		public NotepadPreviewControl()
		{
			InitializeComponent();
		}
	}
}
