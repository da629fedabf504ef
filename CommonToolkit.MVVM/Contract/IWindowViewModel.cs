using System.Windows;

namespace CommonToolkit.MVVM.Contract
{
    /// <summary>
    /// Standard Schnittstelle die der "IModalWindowManager" verwendet um standard Sachen zu erledigen
    /// </summary>
    public interface IWindowViewModel
    {
        /// <summary>
        /// ViewModel wird ueber das MV/VM Schnittstelle vom IModalWindowManager informiert wann sich zustand aendert
        /// ob das Window offen ist oder nicht.
        /// </summary>
        bool IsWindowOpened { set; }
    }
}
