using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Taltavex.Audiometer.Common.Converters
{
	/// <summary>
	/// Gives one star when the value's ToString matches any comma-separated name in the parameter,
	/// and zero star otherwise. This lets a grid row or column hide itself.
	/// </summary>
	public class EnumToGridLength : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			// A null value or null parameter throws NullReferenceException. The comparison is
			// exact and case-sensitive, and only the parameter's entries are trimmed.
			string text = value.ToString();
			string obj = parameter.ToString();
			char[] separator = new char[1] { ',' };
			string[] array = obj.Split(separator);
			foreach (string text2 in array)
			{
				if (text == text2.Trim())
				{
					return new GridLength(1.0, GridUnitType.Star);
				}
			}
			return new GridLength(0.0, GridUnitType.Star);
		}

		/// <summary>
		/// Binding is one-way only, so ConvertBack returns null.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
		{
			return null;
		}
	}
}
