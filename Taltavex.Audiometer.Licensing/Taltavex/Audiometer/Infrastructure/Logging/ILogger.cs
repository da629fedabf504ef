/*
 * Declares trace-level logging with format arguments and an Initialize method accepting a
 * callback.
 */
using System;
using System.Diagnostics;

namespace Taltavex.Audiometer.Infrastructure.Logging
{
    public interface ILogger
    {
        void Log(TraceEventType eventType, string format, params object[] args);
        void Initialize(Action<TraceEventType, string> logMethod);
    }
}
