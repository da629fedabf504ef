/*
 * Shows an element when the bound value's text equals any comma-separated, trimmed name in the
 * converter parameter; otherwise Collapsed, so it takes no layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Taltavex.Audiometer.Common.Converters
{
	public class EnumToVisibility : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			string valueName = value.ToString();
			foreach (string name in parameter.ToString().Split(','))
			{
				if (valueName == name.Trim())
				{
					return Visibility.Visible;
				}
			}
			return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return null;
		}
	}
}
