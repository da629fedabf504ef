using MvvmFoundation.Wpf;
using Taltavex.Audiometer.Infrastructure.Commands;

namespace Taltavex.Audiometer.Logic.Services
{
    /// <summary>
    /// Which commands the state of the module allows; read-only data may not be saved.
    /// </summary>
    public class CommandAvailability : ObservableObject, ICommandAvailability
    {
        private bool _isReadOnly;
        private bool _isPlaying;
        private bool _isInTalkMode;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; RaisePropertyChanged("IsReadOnly"); }
        }

        public bool IsPlaying
        {
            get { return _isPlaying; }
            set { _isPlaying = value; RaisePropertyChanged("IsPlaying"); }
        }

        public bool IsInTalkMode
        {
            get { return _isInTalkMode; }
            set { _isInTalkMode = value; RaisePropertyChanged("IsInTalkMode"); }
        }
    }
}
