using System;
using System.Diagnostics;
using Taltavex.Audiometer.Infrastructure.Logging;

namespace Taltavex.Audiometer.Logic.Services
{
    /// <summary>
    /// Formats each message and writes it through the log method it was initialized with.
    /// </summary>
    public class Logger : ILogger
    {
        private Action<TraceEventType, string> _logMethod;

        public void Initialize(Action<TraceEventType, string> logMethod)
        {
            _logMethod = logMethod;
        }

        public void Log(TraceEventType eventType, string format, params object[] args)
        {
            _logMethod(eventType, string.Format(format, args));
        }
    }
}
