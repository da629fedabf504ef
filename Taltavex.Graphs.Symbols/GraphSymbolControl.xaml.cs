using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Taltavex.Graphs.Symbols
{
	/// <summary>
	/// Interaction logic for GraphSymbolControl.xaml
	/// </summary>
	public partial class GraphSymbolControl : UserControl
	{
		/// <summary>
		/// Rebuilds the symbol whenever SymbolID or SymbolColor changes, through the properties'
		/// change callbacks, which hold no reference to the control, and once at construction so
		/// the defaults (QuestionMark, red) show before either property is set.
		/// </summary>
		public GraphSymbolControl()
		{
			InitializeComponent();

			// Neither property has changed yet, so this first call is the only thing that fills
			// the presenter with the default symbol.
			UpdateSymbol();
		}

		private void UpdateSymbol()
		{
			// Passes centered = false, so the symbol keeps its 0..16 canvas coordinates and the
			// factory's default scale of 0.75 applies.
			_contentPresenter.Content = GraphSymbolFactory.CreateSymbol(SymbolID, SymbolColor, false);
		}

		public static readonly DependencyProperty SymbolIDProperty = DependencyProperty.Register("SymbolID", typeof(GraphSymbolID), typeof(GraphSymbolControl), new UIPropertyMetadata(GraphSymbolID.QuestionMark, (d, e) => ((GraphSymbolControl)d).UpdateSymbol()));
		public GraphSymbolID SymbolID
		{
			get { return (GraphSymbolID)GetValue(SymbolIDProperty); }
			set { SetValue(SymbolIDProperty, value); }
		}

		public static readonly DependencyProperty SymbolColorProperty = DependencyProperty.Register("SymbolColor", typeof(Color), typeof(GraphSymbolControl), new UIPropertyMetadata(Colors.Red, (d, e) => ((GraphSymbolControl)d).UpdateSymbol()));
		public Color SymbolColor
		{
			get { return (Color)GetValue(SymbolColorProperty); }
			set { SetValue(SymbolColorProperty, value); }
		}
	}
}
