/*
 * Gives a WPF grid row or column a 1* size when the bound value's text matches any comma-separated
 * name in the converter parameter, else 0*, which hides it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Taltavex.Audiometer.Common.Converters
{
	public class EnumToGridLength : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			string valueName = value.ToString();
			foreach (string name in parameter.ToString().Split(','))
			{
				// Matching is case-sensitive, and only the parameter names are trimmed, so "Left,
				// Right" matches Right.
				if (valueName == name.Trim())
				{
					return new GridLength(1.0, GridUnitType.Star);
				}
			}
			return new GridLength(0.0, GridUnitType.Star);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return null;
		}
	}
}
