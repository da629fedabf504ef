/*
 * Appends timestamped entries to the shared log file and flushes after each one, so entries
 * survive an abrupt exit. The constructor opens the file in append mode and hooks the app domain's
 * unhandled-exception event, so crashes are logged as Critical. Dispose writes a closing entry and
 * then closes the writer; the instance must not be used afterwards. Log and LogWithSource format
 * the message, and LogMessage adds the header line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Taltavex.Racoon.Data.Helpers;
using Taltavex.Racoon.Infrastructure;

namespace Taltavex.Racoon.Data.Services.Implementation
{
    public class Logger : ILogger, IDisposable
    {
        #region Constructors/Destructors ------------------------------------------------------------
        public Logger()
        {
            // Opens the file for appending as UTF-8 with a 32000-character buffer. Construction
            // fails if the data folder does not exist.
            this.swLog = new StreamWriter(PathProvider.LogFilePath, true, Encoding.UTF8, 32000);
            this.Log(TraceEventType.Information, "--- {0} called ---", "Constructor");

            // attach to Unhandled exception event
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        public void Dispose()
        {
            this.Log(TraceEventType.Information, " --- Destructor called ---");
            // A later unhandled exception no longer reaches the closed writer.
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            // The closing entry is written before Close because writing after Close would throw
            // ObjectDisposedException.
            this.swLog.Close();
        }
        #endregion

        #region Private fields
        private StreamWriter swLog;
        #endregion

        #region Private methods
        private void LogMessage(TraceEventType eventType, string source, string msg)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The date is passed as a value, so the custom pattern with microseconds applies.
                sb.AppendFormat("{0:d.MM.yyyy HH:mm:ss:ffffff} {1}", DateTime.Now, eventType.ToString());
                // Each entry is a header line holding the time, the event type and an optional
                // "(source)", followed by the message on a line that starts with ".. ".
                if (source != null)
                {
                    sb.AppendFormat(" ({0})", source);
                }

                sb.AppendLine();
                sb.Append(".. ");
                sb.AppendLine(msg);

            }
            catch (FormatException fe) // handle possible argument mismatch
            {
                sb.AppendLine("FormatException! :");
                sb.AppendLine(".. msg: ");
                sb.AppendLine(fe.ToString());

                // The partial entry is still written and flushed before rethrowing, so the failure
                // shows up in the log.
                swLog.Write(sb.ToString());
                swLog.Flush();
                throw;
            }

            swLog.Write(sb.ToString());
            swLog.Flush();
        }
        #endregion

        #region Implement ILogger
        public void Log(TraceEventType eventType, string format, params object[] args)
        {
            // Write message to file
            string msg = string.Format(format, args);

            LogMessage(eventType, null, msg);
        }
        public void LogWithSource(TraceEventType eventType, string source, string format, params object[] args)
        {
            // Write message to file
            string msg = string.Format(format, args);

            LogMessage(eventType, source, msg);
        }
        #endregion

        #region Event Handlers
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The exception text is passed as an argument, not as the format, so any braces inside
            // it cannot break string.Format.
            this.Log(TraceEventType.Critical, "{0}", "!!!UNHANDLED EXCEPTION:" + Environment.NewLine + e.ExceptionObject.ToString());
        }
        #endregion

    }
}
