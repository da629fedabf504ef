using CommonToolkit.MVVM.Contract;

namespace Taltavex.Audiometer.ViewModels.Windows
{
    /// <summary>
    /// The view model of the module's main window.
    /// </summary>
    public interface IMainWindowViewModel : IWindowViewModel
    {
    }
}
