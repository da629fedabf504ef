/*
 * Contract for message boxes: information and error notices, and Yes/No or Yes/No/Cancel questions
 * returning MessageBoxResult.
 */
namespace CommonToolkit.MVVM.Contract
{
    using System.Windows;

    public interface IMessageBoxService
    {
        void ShowInformation(string message, string title);
        void ShowError(string message, string title);

        MessageBoxResult ShowYesNo(string message, string title);
        MessageBoxResult ShowYesNoCancel(string message, string title);
    }
}
