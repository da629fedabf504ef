/*
 * Extension method that maps a LineStyle to a Line's StrokeDashArray, whose entries are multiples
 * of the stroke thickness; any unlisted style throws InvalidOperationException.
 */
using System;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Taltavex.Graphs.Symbols
{
	public static class LineUtils
	{
		public static void SetLineStyle(this Line line, LineStyle style)
		{
			switch (style)
			{
				case LineStyle.Normal:
					// An empty dash array draws a solid stroke.
					line.StrokeDashArray = new DoubleCollection();
					break;
				case LineStyle.Dotted:
					line.StrokeDashArray = new DoubleCollection() { 1, 1 };
					break;
				case LineStyle.Dashed:
					line.StrokeDashArray = new DoubleCollection() { 3, 2 };
					break;
				case LineStyle.Invisible:
					line.StrokeDashArray = new DoubleCollection() { 0, 0 };
					break;
				default:
					throw new InvalidOperationException("Unknown line style");
			}
		}
	}
}
