/*
 * Backs the print preview window. It holds the text to print, a preview scale that the zoom
 * commands change in steps of 0.1, and the last preview size reported by the view. Sizes travel
 * over the default MvvmLight messenger: the constructor subscribes to SizeValues, and Print sends
 * the string GET_PRINT_SIZE so an open window answers with its preview's actual size. Print then
 * fits that size into the printer's imageable area, sends the area as a Rect so the view lays out
 * the preview, prints the visual and restores the earlier scale.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommonToolkit.MVVM.Contract;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Unity;

namespace Taltavex.Notepad.Main.ViewModels
{
    public class PrintingWindowViewModel : ViewModelBase, IWindowViewModel
    {
        [Dependency]
        public ITranslationManager Translation { get; set; }

        [Dependency]
        public IMessageBoxService MessageBoxService { get; set; }

        [Dependency]
        public IModalWindowManager WindowManager { get; set; }
        public bool IsWindowOpened { private get; set; }
        
        /// <summary>
        /// Filled by LoadData, which NotepadWindowViewModel calls before opening the window;
        /// setting the same text raises no notification.
        /// </summary>
        private string notes = "";
        public string Notes
        {
            get { return notes; }
            set
            {
                if (value != notes)
                {
                    notes = value;
                    RaisePropertyChanged("Notes");
                }
            }
        }

        #region Print Scalling - ActualSize over Measure/Arrange

        /// <summary>
        /// The last preview size received through SizeValues; both stay 0 until such a message
        /// arrives.
        /// </summary>
        private double printPrieviewActualWidth;
        private double printPrieviewActualHeight;

        #endregion

        public PrintingWindowViewModel()
        {
            // From here on, this instance receives every SizeValues message sent by any sender
            // until it is unregistered.
            Messenger.Default.Register<SizeValues>(this, OnActualSize);
        }

        ~PrintingWindowViewModel()
        {
            Messenger.Default.Unregister(this);
        }

        public void LoadData(string notesToPrint)
        {
            Notes = notesToPrint;
        }

        private void OnActualSize(SizeValues size)
        {
            printPrieviewActualWidth = size.Width;
            printPrieviewActualHeight = size.Height;
        }

        # region :::: Coomands ::::

        private RelayCommand zoomIn;
        public RelayCommand ZoomInCommand
        {
            get
            {
                if (zoomIn == null)
                    zoomIn = new RelayCommand(ZoomIn);
                return zoomIn;
            }
        }

        private RelayCommand zoomOut;
        public RelayCommand ZoomOutCommand
        {
            get
            {
                if (zoomOut == null)
                    zoomOut = new RelayCommand(ZoomOut);
                return zoomOut;
            }
        }

        private RelayCommand closeWindow;
        public RelayCommand CloseWindowCommand
        {
            get
            {
                if (closeWindow == null)
                    closeWindow = new RelayCommand(CloseWindow);
                return closeWindow;
            }
        }

        public RelayCommand<Visual> PrintCommand
        {
            // Each read creates a new command, unlike the cached commands above; the command
            // parameter is the Visual to print.
            get { return new RelayCommand<Visual>(Print); }
        }

        #endregion

        #region :::: Commands implementation ::::

        /// <summary>
        /// Both scales start at 0.5, and the zoom commands change them together, so they stay equal
        /// unless set separately.
        /// </summary>
        private double printPrieviewTransformX = 0.5;
        public double PrintPrieviewTransformX
        {
            get { return printPrieviewTransformX; }
            set
            {
                if (value != printPrieviewTransformX)
                {
                    printPrieviewTransformX = value;
                    RaisePropertyChanged("PrintPrieviewTransformX");
                }
            }
        }

        private double printPrieviewTransformY = 0.5;
        public double PrintPrieviewTransformY
        {
            get { return printPrieviewTransformY; }
            set
            {
                if (value != printPrieviewTransformY)
                {
                    printPrieviewTransformY = value;
                    RaisePropertyChanged("PrintPrieviewTransformY");
                }
            }
        }

        /// <summary>
        /// No limit is applied: five ZoomOut steps from 0.5 bring the scale to about 0, and further
        /// steps make it negative.
        /// </summary>
        private void ZoomIn()
        {
            PrintPrieviewTransformX += 0.1;
            PrintPrieviewTransformY += 0.1;
        }

        private void ZoomOut()
        {
            PrintPrieviewTransformX -= 0.1;
            PrintPrieviewTransformY -= 0.1;
        }

        private void Print(Visual printMe)
        {
            var pDialog = new PrintDialog();

            // The user's zoom is kept here and restored at the end, whether the dialog is
            // confirmed or cancelled.
            double currentScallingX = PrintPrieviewTransformX;
            double currentScallingY = PrintPrieviewTransformY;

            // Messenger delivery is synchronous, so an open PrintingWindow replies with SizeValues
            // and OnActualSize stores the preview size before the dialog shows.
            Messenger.Default.Send<string>("GET_PRINT_SIZE");

            if (pDialog.ShowDialog() == true)
            {
                PrintCapabilities pc = pDialog.PrintQueue.GetPrintCapabilities(pDialog.PrintTicket);

                if (pc.PageImageableArea != null)
                {
                    // The smaller ratio of imageable extent to preview size is used, so the whole
                    // preview fits. For example, an area of 800 by 1000 against a preview of 400
                    // by 250 gives ratios 2 and 4, and both scales become 2.
                    double minActualSizesScallingX = pc.PageImageableArea.ExtentWidth / printPrieviewActualWidth;
                    double minActualSizesScallingY = pc.PageImageableArea.ExtentHeight / printPrieviewActualHeight;

                    double minScalling = Math.Min(minActualSizesScallingX, minActualSizesScallingY);

                    PrintPrieviewTransformX = minScalling;
                    PrintPrieviewTransformY = minScalling;

                    Size size = new Size(pc.PageImageableArea.ExtentWidth,
                                         pc.PageImageableArea.ExtentHeight);

                    // The Rect carries the imageable origin and extent; PrintingWindow measures
                    // and arranges the preview to it before PrintVisual runs.
                    Messenger.Default.Send<Rect>(new Rect(new Point(pc.PageImageableArea.OriginWidth,
                                                             pc.PageImageableArea.OriginHeight), size));

                    // The description of the print job comes from the Window_Printing translation.
                    pDialog.PrintVisual(printMe, Translation["Window_Printing"]);
                }
                else
                {
                    // Without an imageable area nothing is printed, and the user sees this message
                    // instead.
                    MessageBox.Show("Print Error: GetPrintCapabilities");
                }
            }

            PrintPrieviewTransformX = currentScallingX;
            PrintPrieviewTransformY = currentScallingY;
        }

        private void CloseWindow()
        {
            WindowManager.CloseCurrentWindow( true );
        }
        #endregion
    }
}
