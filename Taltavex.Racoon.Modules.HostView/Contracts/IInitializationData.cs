using System.Diagnostics;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// Data the host passes to a module on initialization.
    /// </summary>
    public interface IInitializationData
    {
        byte[] LocalSettings { get; }
        void Log(TraceEventType eventType, string message);
    }
}
