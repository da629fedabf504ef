// Stand-in for the Extended WPF Toolkit 1.x, which is not served here: only the members the
// project uses. It shows its content, greyed out and disabled while IsBusy is set.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, OnIsBusyChanged));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var indicator = (BusyIndicator)d;
            indicator.IsEnabled = !indicator.IsBusy;
            indicator.Opacity = indicator.IsBusy ? 0.5 : 1.0;
        }
    }
}
