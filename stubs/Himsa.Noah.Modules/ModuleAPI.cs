// Stand-in for the NOAH host's module API (NOAH is a host program and is not rebuilt here): only
// the members the NOAH module calls. A module connects to the in-memory state of NoahHost, which
// its caller fills (client version, launch info, patient, session, user, language).
using System;

namespace Himsa.Noah.Modules
{
    public enum NotificationType
    {
        ContextChange,
        PatientChange,
        PatientDataChange,
        Shutdown
    }

    public interface ICallbackHandler
    {
        bool AcceptToDisconnect();

        bool CanSwitchPatient();
    }

    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs(NotificationType notification)
        {
            Notification = notification;
        }

        public NotificationType Notification { get; private set; }
    }

    public class EventPublisher
    {
        public event EventHandler Notify;

        internal void Publish(NotificationType notification)
        {
            var handler = Notify;
            if (handler != null)
            {
                handler(this, new NotifyEventArgs(notification));
            }
        }
    }

    public class ClientVersion
    {
        public int FileMajorPart { get; set; }

        public int FileMinorPart { get; set; }
    }

    public class NoahProperties
    {
        public ClientVersion ClientVersion { get; } = new ClientVersion();
    }

    public class LaunchInfo
    {
        public bool Print { get; set; }

        public Action Action { get; set; }
    }

    /// <summary>
    /// The host's state that modules connect to; one module may be connected at a time.
    /// </summary>
    public static class NoahHost
    {
        public static NoahProperties Properties { get; } = new NoahProperties();

        public static LaunchInfo LaunchInfo { get; set; } = new LaunchInfo();

        public static Patient Patient { get; set; }

        public static Session Session { get; set; }

        public static User User { get; set; } = new User();

        public static int LanguageId { get; set; } = 1033;

        internal static ModuleAPI Connected { get; set; }

        /// <summary>
        /// Sends a notification to the connected module.
        /// </summary>
        public static void Publish(NotificationType notification)
        {
            if (Connected != null)
            {
                Connected.EventPublisher.Publish(notification);
            }
        }
    }

    public class ModuleAPI
    {
        public static NoahProperties GetNoahProperties()
        {
            return NoahHost.Properties;
        }

        public EventPublisher EventPublisher { get; } = new EventPublisher();

        internal int ModuleId { get; private set; }

        public LaunchInfo GetLaunchInfo()
        {
            return NoahHost.LaunchInfo;
        }

        public void Connect(int moduleId, ICallbackHandler handler, bool print)
        {
            if (NoahHost.Connected != null)
            {
                throw new InvalidOperationException("TooManyRunningModulesOfSameCategory");
            }

            ModuleId = moduleId;
            NoahHost.Connected = this;
        }

        public void Disconnect()
        {
            if (NoahHost.Connected == this)
            {
                NoahHost.Connected = null;
            }
        }

        public Patient CurrentPatient { get { return NoahHost.Patient; } }

        public Session CurrentSession { get { return NoahHost.Session; } }

        public User CurrentUser { get { return NoahHost.User; } }

        public int LanguageId { get { return NoahHost.LanguageId; } }
    }
}
