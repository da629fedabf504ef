using System;

namespace Taltavex.Notepad.Main.Wrapper
{
	/// <summary>
	/// Интерфейс обертки для модуля редактирования заметок
	/// </summary>
	public interface INotepadWrapper
	{
		/// <summary>
		/// Выбор языка
		/// </summary>
		/// <param name="language">Код языка</param>
		/// <param name="logMethod">Ссылка на метод для логирования</param>
        void Setup(string language, Action<System.Diagnostics.TraceEventType, string> logMethod);

		/// <summary>
		/// Отображение окна редактирования заметки
		/// Returns the last saved text, or null when nothing was saved.
		/// </summary>
		/// <param name="notes">Текст</param>
		/// <param name="readOnly">Режим только для просмотра.</param>
		string ShowEditCommentWindow( string notes, bool readOnly );
	}
}
