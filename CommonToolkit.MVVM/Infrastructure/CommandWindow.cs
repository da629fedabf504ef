using System.ComponentModel;
using System.Windows;
using CommonToolkit.MVVM.Contract;

namespace CommonToolkit.MVVM.Infrastructure
{
    /// <summary>
    /// Base of the windows the modal window manager shows. A window with HideOnClose is only
    /// hidden when it is closed, so a singleton window can be shown again.
    /// </summary>
    public class CommandWindow : Window, IWindow
    {
        public bool HideOnClose { get; set; }

        public void ForceClose()
        {
            if (HideOnClose)
                Hide();
            else
                Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (HideOnClose && !e.Cancel)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
