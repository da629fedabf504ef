using CommonToolkit.MVVM.Contract;

namespace Taltavex.Audiometer.Printing.ViewModels
{
    /// <summary>
    /// The view model of the window that NOAH opens in print mode.
    /// </summary>
    public interface IPrintingWindowViewModel : IWindowViewModel
    {
    }
}
