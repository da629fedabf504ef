namespace CommonToolkit.MVVM.Contract
{
    /// <summary>
    /// Standard Schnittstelle die der "IModalWindowManager" verwendet um standard Sachen zu erledigen
    /// </summary>
    public interface IWindow
    {
        /// <summary>
        /// Wird vom IModalWindowManager verwendet um standard Aktivitaeten beim Window ausfuehren zu koennen
        /// </summary>
        void ForceClose();

        /// <summary>
        /// Wenn das Window geschlossen wird, soll das Window geschlossen oder versteckt werden?
        /// </summary>
        bool HideOnClose { get; set; }
    }
}
