using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Taltavex.Audiometer.NOAHModule.Utils
{
    /// <summary>
    /// Basic logging facility.
    /// </summary>
    public class Logging : IDisposable
    {
        private readonly StreamWriter _file;

        /// <summary>
        /// Gets log file path.
        /// </summary>
        private static string LogPath
        {
            // The log lives under the all-users application data folder, so every user appends to
            // the same file.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Taltavex\\Racoon\\Logs\\Taltavex.Audiometer.NOAHModule.log"); }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public Logging()
        {
            // Opens in append mode, so earlier runs are kept; the folder must already exist or the
            // constructor throws.
            _file = new StreamWriter(LogPath, true, Encoding.UTF8);

            Log(TraceEventType.Information, "Logging started");

            AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
        }

        /// <summary>
        /// Only logs the exception; it does not stop the process from terminating. The text is
        /// written as it is, so braces in it are not read as format items.
        /// </summary>
        private void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogCore(TraceEventType.Critical, "Unhandled async exception in AppDomain: " + Environment.NewLine + e.ExceptionObject);
        }

        /// <summary>
        /// Implements <see cref="IDisposable.Dispose"/>.
        /// </summary>
        public void Dispose()
        {
            Log(TraceEventType.Information, "Logging finished");
            // A later unhandled exception no longer reaches the closed file.
            AppDomain.CurrentDomain.UnhandledException -= HandleUnhandledException;
            _file.Close();
        }

        /// <summary>
        /// Logs a raw message.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        /// <param name="message">A message to write.</param>
        public void LogCore(TraceEventType eventType, string message)
        {
            var builder = new StringBuilder();

            // The entry header carries the local time and the event type; the message goes on the
            // following line.
            builder.AppendFormat(" >>> {0}, type: {1}", DateTime.Now.ToString(), eventType.ToString()).AppendLine();
            builder.Append(" > ").AppendLine(message);

            _file.Write(builder.ToString());
            // Each entry is flushed straight away so the log stays complete if the process dies.
            _file.Flush();
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        /// <param name="format">Composite format string.</param>
        /// <param name="args">Format items.</param>
        public void Log(TraceEventType eventType, string format, params object[] args)
        {
            // The text is always treated as a composite format, so braces in a message with no
            // arguments must be doubled.
            string message = String.Format(format, args);

            LogCore(eventType, message);
        }
    }
}
