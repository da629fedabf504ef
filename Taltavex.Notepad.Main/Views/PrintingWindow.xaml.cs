/*
 * Code-behind for the print preview window that answers its view model's messenger requests. Once
 * loaded, it replies to GET_PRINT_SIZE with the preview's actual size and lays out the preview to
 * each Rect it receives. Closing unregisters it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Unity;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Infrastructure;
using GalaSoft.MvvmLight.Messaging;

namespace Taltavex.Notepad.Main.Views
{
    /// <summary>
    /// Interaction logic for PrintingWindow.xaml
    /// </summary>
    public partial class PrintingWindow : CommandWindow
    {
        [Dependency]
        public ITranslationManager Translation { get; set; }
        
        public PrintingWindow()
        {
            InitializeComponent();
        }

        ~PrintingWindow()
        {
            Messenger.Default.Unregister(this);
        }

        /// <summary>
        /// A closed window stops listening at once, so only open windows answer size requests.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Messenger.Default.Unregister(this);
            base.OnClosed(e);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Registration happens on Loaded, so a window not yet loaded answers no size request
            // and ignores every Rect.
            Messenger.Default.Register<string>(this, HandleMessages);
            Messenger.Default.Register<Rect>(this, OnNewSize);
        }

        private void HandleMessages(string message)
        {
            switch (message)
            {
                case "GET_PRINT_SIZE":
                    {
                        // The size goes out as SizeValues, which PrintingWindowViewModel stores
                        // for its scale calculation; other strings fall through and are ignored.
                        Messenger.Default.Send<SizeValues>(new SizeValues(printPrieview.ActualWidth, printPrieview.ActualHeight));
                    }

                    break;
            }

        }

        private void OnNewSize(Rect newSize)
        {
            // Measure followed by Arrange lays out the preview to the printer's imageable area at
            // once, so it has that layout when PrintVisual runs.
            printPrieview.Measure(newSize.Size);
            printPrieview.Arrange(newSize);
        }
    }
}
