/*
 * Hands a module its local settings at start-up and a channel for trace logging.
 */
using System.AddIn.Contract;
using System.Diagnostics;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public interface IInitializationDataContract : IContract {
        byte[] LocalSettings { get; }
        void Log(TraceEventType eventType, string message);
    }
}
