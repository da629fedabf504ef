using CommonToolkit.MVVM.Contract;

namespace Taltavex.Notepad.Main
{
    /// <summary>
    /// Методы и свойства для ViewModel-ов использующих
    /// окно редактирования заметок
    /// </summary>
    public interface INotepadWindowViewModel
    {
        /// <summary>
        /// Менеджер перевода
        /// </summary>
        ITranslationManager Translation { get; set; }

        /// <summary>
        /// Режим отображения окна заметок:
        /// 1 - используется, если окно заметок всегда показывается при запуске приложения; 
        /// кнопки внизу окна скрываются, но при этом дублируются аналоги в видео.
        /// 2 - режим по-умолчанию, внизу окна присутствуют все кнопки
        /// </summary>
        void PanelMode();

        /// <summary>
        /// Текст заметок
        /// </summary>
        string Text { set; get; }

        /// <summary>
        /// Notifies subscribers that the note has changed. Its plain EventHandler signature passes
        /// no text, so handlers must read Text to get the current note.
        /// </summary>
        event System.EventHandler NoteChanged;
    }
}
