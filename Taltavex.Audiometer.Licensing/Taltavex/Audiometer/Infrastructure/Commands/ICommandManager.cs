/*
 * Declares contracts for looking up key commands: a manager registers commands by identifier with
 * their data, returns single commands or all of them, and hands out per-channel providers, while
 * an availability object exposes read-only, playing and talk-mode flags with property-change
 * notifications.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Command;
using Taltavex.Audiometer.Common;

namespace Taltavex.Audiometer.Infrastructure.Commands
{
    public interface ICommandAvailability : INotifyPropertyChanged
    {
        bool IsReadOnly { get; set; }
        bool IsPlaying { get; set; }
        bool IsInTalkMode { get; set; }
    }

    public interface IChannelCommandProvider
    {
        /// <summary>
        /// Looks up a command by string id within one channel.
        /// </summary>
        KeyCommand this[string id] { get; }
    }

    public interface ICommandManager
    {
        /// <summary>
        /// Returns a command manager, so registrations can be written as a chain.
        /// </summary>
        ICommandManager RegisterCommand(Common.Commands.SingleCommandID id, CommandData data);
        IChannelCommandProvider GetChannelCommands(ChannelTarget channel);
        KeyCommand GetCommand(Common.Commands.SingleCommandID id);
        KeyCommand this[string id] { get; }
        IEnumerable<KeyCommand> GetAllCommands();
    }
}
