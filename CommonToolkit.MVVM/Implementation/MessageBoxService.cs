/*
 * Shows standard message boxes for information, errors and yes/no questions, owned by the window
 * that IModalWindowManager reports as current. Each method reads CurrentWindow at the moment of
 * the call. With a window the box is modal to that window, and with none it is shown without an
 * owner. The question methods return the button the user chose.
 */
using System.Windows;
using CommonToolkit.MVVM.Contract;

namespace CommonToolkit.MVVM.Implementation
{
    public class MessageBoxService : IMessageBoxService
    {
        private readonly IModalWindowManager _windowManager;

        public MessageBoxService(IModalWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public void ShowInformation(string message, string title)
        {
            Window window = _windowManager.CurrentWindow;

            // Asterisk has the same value as MessageBoxImage.Information.
            if (window != null)
                MessageBox.Show(window, message, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        public void ShowError(string message, string title)
        {
            Window window = _windowManager.CurrentWindow;

            // Hand has the same value as MessageBoxImage.Error.
            if (window != null)
                MessageBox.Show(window, message, title, MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        public MessageBoxResult ShowYesNo(string message, string title)
        {
            Window window = _windowManager.CurrentWindow;

            // With YesNo there is no Cancel, so the result is either Yes or No.
            if (window != null)
                return MessageBox.Show(window, message, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                return MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        public MessageBoxResult ShowYesNoCancel(string message, string title)
        {
            Window window = _windowManager.CurrentWindow;

            // Because a Cancel button is present, closing the box from its title bar returns
            // Cancel.
            if (window != null)
                return MessageBox.Show(window, message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            else
                return MessageBox.Show(message, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }
    }
}
