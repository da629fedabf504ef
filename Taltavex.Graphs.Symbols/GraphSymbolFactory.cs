/*
 * Builds small vector symbols for graphs as WPF Canvas objects taken from a XAML resource
 * dictionary, which is loaded once, when the class is first used. CreateSymbol maps each
 * GraphSymbolID to one of a few named base drawings, plus mirror flags, an optional fill and a
 * scale. Transform then sets a render transform from those choices, and SetColor paints the Shape
 * and TextBlock children with a single brush. Many IDs share a base drawing and differ only in
 * their flags. SetThickness and SetSnapsToDevicePixels change the Shape children of a canvas that
 * already exists.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace Taltavex.Graphs.Symbols
{
	public static class GraphSymbolFactory
	{
		/// <summary>
		/// These sizes are used only as halves: (8, 8) is the point that scaling and mirroring keep
		/// fixed, and (-8, -8) is the centering offset.
		/// </summary>
		private const double SymbolHeight = 16;
		private const double SymbolWidth = 16;
		private static readonly ResourceDictionary _symbolResourceDictionary;

		/// <summary>
		/// Setting Source to this pack URI loads the XAML from the PresentationGraph assembly. If
		/// loading fails here, the static constructor fails, and every later use of the type throws
		/// TypeInitializationException.
		/// </summary>
		static GraphSymbolFactory()
		{
			_symbolResourceDictionary = new ResourceDictionary();
			_symbolResourceDictionary.Source = new Uri("/PresentationGraph;component/Symbols/GraphSymbols.xaml", UriKind.RelativeOrAbsolute);
		}

		private static void SetColor(Canvas canvas, Color color, bool stroke, bool fill)
		{
			// One brush is shared by every child, so all parts of a symbol get the same colour.
			// The stroke and fill flags decide which Shape properties receive it, while TextBlock
			// children always get it as their Foreground.
			var brush = new SolidColorBrush(color);

			foreach (var child in canvas.Children)
			{
				var shape = child as Shape;
				if (shape != null)
				{
					if (stroke)
					{
						shape.Stroke = brush;
					}
					if (fill)
					{
						shape.Fill = brush;
					}
				}
				else
				{
					var textBlock = child as TextBlock;
					if (textBlock != null)
					{
						textBlock.Foreground = brush;
					}
				}
			}
		}

		/// <summary>
		/// Only Shape children are changed; text and any other elements keep their own setting.
		/// </summary>
		private static void SetSnapsToDevicePixels(Canvas canvas, bool value)
		{
			foreach (var child in canvas.Children)
			{
				var shape = child as Shape;
				if (shape != null)
				{
					shape.SnapsToDevicePixels = value;
				}
			}
		}

		/// <summary>
		/// Builds a group that scales first and then translates. With the default scale of 0.75
		/// about (8, 8), x = 0 maps to 8 + (0 - 8) × 0.75 = 2 and x = 16 maps to 14. Negating
		/// ScaleX sends x = 0 to 14 instead.
		/// </summary>
		private static void Transform(Canvas canvas, bool flipVertically, bool flipHorizontally, bool center, double scale)
		{
			// With no flip, no centering and a scale of exactly 1, nothing is assigned, so the
			// canvas keeps whatever RenderTransform it already had.
			if (flipVertically || flipHorizontally || center || scale != 1.0)
			{
				var transform = new TransformGroup();
				var scaleTransform = new ScaleTransform()
				{
					CenterX = SymbolWidth / 2.0,
					CenterY = SymbolHeight / 2.0,
					ScaleX = scale,
					ScaleY = scale,
				};
				if (flipVertically)
				{
					// flipVertically negates ScaleX, which mirrors the drawing left to right about
					// x = 8. flipHorizontally, below, negates ScaleY, which mirrors it top to
					// bottom about y = 8.
					scaleTransform.ScaleX = scaleTransform.ScaleX * (-1);
				}
				if (flipHorizontally)
				{
					scaleTransform.ScaleY = scaleTransform.ScaleY * (-1);
				}
				transform.Children.Add(scaleTransform);
				// TransformGroup applies its children in order, so this translate runs after
				// scaling. The fixed point (8, 8) lands on the canvas origin, which puts the
				// symbol's middle at (0, 0).
				if (center)
				{
					transform.Children.Add(new TranslateTransform()
					{
						X = -SymbolWidth / 2.0,
						Y = -SymbolHeight / 2.0
					});
				}
				canvas.RenderTransform = transform;
			}
		}

		/// <summary>
		/// Looks the name up in the shared dictionary and casts the result to Canvas; an entry of
		/// any other type throws InvalidCastException.
		/// </summary>
		private static Canvas GetResource(string name)
		{
			return (Canvas)_symbolResourceDictionary[name];
		}

		/// <summary>
		/// Sets StrokeThickness on every Shape child; TextBlock children are skipped.
		/// </summary>
		public static void SetThickness(Canvas canvas, double thickness)
		{
			foreach (var child in canvas.Children)
			{
				var shape = child as Shape;
				if (shape != null)
				{
					shape.StrokeThickness = thickness;
				}
			}
		}

		/// <summary>
		/// Fill is turned on only for the CircleFilled variants, SquareFilled and Dot, while the
		/// stroke is always coloured. GraphSymbolControl calls this with centered false and the
		/// default scale.
		/// </summary>
		public static Canvas CreateSymbol(GraphSymbolID symbol, Color color, bool centered, double scale = 0.75)
		{
			Canvas canvas = null;
			bool flipVertically = false;
			bool flipHorizontally = false;
			bool fill = false;
			// Many IDs map to the same resource with the same flags and therefore draw
			// identically, for example Circle and CircleRightDownArrow.
			switch (symbol)
			{
				case GraphSymbolID.AngleA:
					canvas = GetResource("AngleA");
					break;
				case GraphSymbolID.AngleB:
					canvas = GetResource("AngleA");
					flipVertically = true;
					break;
				case GraphSymbolID.AngleC:
					canvas = GetResource("AngleA");
					flipHorizontally = true;
					break;
				case GraphSymbolID.AngleD:
					canvas = GetResource("AngleA");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.Circle:
					canvas = GetResource("Circle");
					break;
				case GraphSymbolID.CircleLeftDownArrow:
					canvas = GetResource("Circle");
					flipVertically = true;
					break;
				case GraphSymbolID.CircleRightDownArrow:
					canvas = GetResource("Circle");
					break;
				case GraphSymbolID.CircleLeftUpArrow:
					canvas = GetResource("Circle");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.CircleRightUpArrow:
					canvas = GetResource("Circle");
					flipHorizontally = true;
					break;
				case GraphSymbolID.CircleFilled:
					canvas = GetResource("CircleFilled");
					fill = true;
					break;
				case GraphSymbolID.CircleFilledLeftDownArrow:
					canvas = GetResource("CircleFilled");
					flipVertically = true;
					fill = true;
					break;
				case GraphSymbolID.CircleFilledRightDownArrow:
					canvas = GetResource("CircleFilled");
					fill = true;
					break;
				case GraphSymbolID.CircleFilledLeftUpArrow:
					canvas = GetResource("CircleFilled");
					flipVertically = true;
					flipHorizontally = true;
					fill = true;
					break;
				case GraphSymbolID.CircleFilledRightUpArrow:
					canvas = GetResource("CircleFilled");
					flipHorizontally = true;
					fill = true;
					break;
				case GraphSymbolID.Comb:
					canvas = GetResource("Comb");
					break;
				case GraphSymbolID.CombLeftDownArrow:
					canvas = GetResource("Comb");
					flipVertically = true;
					break;
				case GraphSymbolID.CombRightDownArrow:
					canvas = GetResource("Comb");
					break;
				case GraphSymbolID.CombLeftUpArrow:
					canvas = GetResource("Comb");
					flipVertically = true;
					break;
				case GraphSymbolID.CombRightUpArrow:
					canvas = GetResource("Comb");
					break;
				case GraphSymbolID.Dot:
					canvas = GetResource("CircleFilled");
					fill = true;
					// Dot reuses the filled circle at a third of the requested scale. With the
					// default 0.75 it becomes 0.25, so the 16-unit drawing spans 4 units around
					// (8, 8).
					scale /= 3.0;
					break;
				case GraphSymbolID.GT:
					canvas = GetResource("GT");
					break;
				case GraphSymbolID.GTLeftDownArrow:
					canvas = GetResource("GT");
					flipVertically = true;
					break;
				case GraphSymbolID.GTRightDownArrow:
					canvas = GetResource("GT");
					break;
				case GraphSymbolID.GTLeftUpArrow:
					canvas = GetResource("GT");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.GTRightUpArrow:
					canvas = GetResource("GT");
					flipHorizontally = true;
					break;
				case GraphSymbolID.LT:
					canvas = GetResource("GT");
					flipVertically = true;
					break;
				case GraphSymbolID.LTLeftDownArrow:
					canvas = GetResource("GT");
					flipVertically = true;
					break;
				case GraphSymbolID.LTRightDownArrow:
					canvas = GetResource("GT");
					break;
				case GraphSymbolID.LTLeftUpArrow:
					canvas = GetResource("GT");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.LTRightUpArrow:
					canvas = GetResource("GT");
					flipHorizontally = true;
					break;
				case GraphSymbolID.M:
					canvas = GetResource("M");
					break;
				case GraphSymbolID.MLeftDownArrow:
					canvas = GetResource("M");
					flipVertically = true;
					break;
				case GraphSymbolID.MRightDownArrow:
					canvas = GetResource("M");
					break;
				case GraphSymbolID.MLeftUpArrow:
					canvas = GetResource("M");
					flipVertically = true;
					break;
				case GraphSymbolID.MRightUpArrow:
					canvas = GetResource("M");
					break;
				case GraphSymbolID.Square:
					canvas = GetResource("Square");
					break;
				case GraphSymbolID.SquareLeftDownArrow:
					canvas = GetResource("Square");
					flipVertically = true;
					break;
				case GraphSymbolID.SquareRightDownArrow:
					canvas = GetResource("Square");
					break;
				case GraphSymbolID.SquareLeftUpArrow:
					canvas = GetResource("Square");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.SquareRightUpArrow:
					canvas = GetResource("Square");
					flipHorizontally = true;
					break;
				case GraphSymbolID.SquareFilled:
					canvas = GetResource("SquareFilled");
					fill = true;
					break;
				case GraphSymbolID.StapleA:
					canvas = GetResource("StapleA");
					break;
				case GraphSymbolID.StapleALeftDownArrow:
					canvas = GetResource("StapleA");
					break;
				case GraphSymbolID.StapleARightDownArrow:
					canvas = GetResource("StapleA");
					break;
				case GraphSymbolID.StapleALeftUpArrow:
					canvas = GetResource("StapleA");
					flipHorizontally = true;
					break;
				case GraphSymbolID.StapleARightUpArrow:
					canvas = GetResource("StapleA");
					flipHorizontally = true;
					break;
				case GraphSymbolID.StapleB:
					canvas = GetResource("StapleB");
					flipVertically = true;
					break;
				case GraphSymbolID.StapleBLeftDownArrow:
					canvas = GetResource("StapleA");
					flipVertically = true;
					break;
				case GraphSymbolID.StapleBRightDownArrow:
					canvas = GetResource("StapleA");
					flipVertically = true;
					break;
				case GraphSymbolID.StapleBLeftUpArrow:
					canvas = GetResource("StapleA");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.StapleBRightUpArrow:
					canvas = GetResource("StapleA");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.Triangle:
					canvas = GetResource("Triangle");
					break;
				case GraphSymbolID.TriangleLeftDownArrow:
					canvas = GetResource("Triangle");
					flipVertically = true;
					break;
				case GraphSymbolID.TriangleRightDownArrow:
					canvas = GetResource("Triangle");
					break;
				case GraphSymbolID.TriangleLeftUpArrow:
					canvas = GetResource("Triangle");
					flipVertically = true;
					break;
				case GraphSymbolID.TriangleRightUpArrow:
					canvas = GetResource("Triangle");
					break;
				case GraphSymbolID.X:
					canvas = GetResource("X");
					break;
				case GraphSymbolID.XLeftDownArrow:
					canvas = GetResource("X");
					flipVertically = true;
					break;
				case GraphSymbolID.XRightDownArrow:
					canvas = GetResource("X");
					break;
				case GraphSymbolID.XLeftUpArrow:
					canvas = GetResource("X");
					flipVertically = true;
					flipHorizontally = true;
					break;
				case GraphSymbolID.XRightUpArrow:
					canvas = GetResource("X");
					flipHorizontally = true;
					break;
				case GraphSymbolID.QuestionMark:
					canvas = GetResource("QuestionMark");
					break;
				default:
					// Any ID without a case here throws, so a new GraphSymbolID value needs its
					// own case before it can be drawn.
					throw new InvalidOperationException("Unknown symbol id");
			}
			Transform(canvas, flipVertically, flipHorizontally, centered, scale);
			// Passing true for stroke means every Shape's outline gets the colour; the fill is
			// painted only when the chosen case set fill.
			SetColor(canvas, color, true, fill);
			return canvas;
		}
	}
}
