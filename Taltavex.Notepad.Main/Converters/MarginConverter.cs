/*
 * Builds a WPF Thickness from four values bound in a multi-binding, and supports only the one-way
 * direction.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Taltavex.Notepad.Main.Converters
{
    public class MarginConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Thickness(System.Convert.ToDouble(values[0]),
                                System.Convert.ToDouble(values[1]),
                                System.Convert.ToDouble(values[2]),
                                System.Convert.ToDouble(values[3]));


        }

        /// <summary>
        /// Returns null, so no values flow back to the binding sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
