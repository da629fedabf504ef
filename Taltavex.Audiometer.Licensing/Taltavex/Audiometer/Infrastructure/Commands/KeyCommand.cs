using System;
using GalaSoft.MvvmLight.Command;

namespace Taltavex.Audiometer.Infrastructure.Commands
{
    /// <summary>
    /// A command that the command manager hands out by id.
    /// </summary>
    public class KeyCommand : RelayCommand
    {
        public KeyCommand(Action execute, Func<bool> canExecute) : base(execute, canExecute)
        {
        }
    }

    /// <summary>
    /// What a command is registered with.
    /// </summary>
    public class CommandData
    {
    }
}
