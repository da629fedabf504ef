// Stand-in for the Extended WPF Toolkit 1.x, which is not served here: a plain text box where
// the toolkit has a numeric spinner. Only Value is kept: a typed number sets it, and text that
// is empty or no number leaves it null.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DecimalUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(decimal?), typeof(DecimalUpDown), new PropertyMetadata(null));

        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            decimal value;
            Value = decimal.TryParse(Text, out value) ? value : (decimal?)null;
        }
    }
}
