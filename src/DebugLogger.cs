/*
 * Singleton logger that writes each message to the console. The four level methods all go through
 * the same writer, so the output carries neither a level nor the source argument.
 */
namespace DTMAwareness
{
    using System;

    /// <summary>
    /// Provides methods for logging debug messages for testing and debugging purpose
    /// </summary>

    internal class DebugLogger : IDebugLogger
    {
        static DebugLogger _instance;
        /// <summary>
        /// Protected so instances come only through Instance, which creates one lazily on first
        /// access.
        /// </summary>
        protected DebugLogger() { }
        public static DebugLogger Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DebugLogger();
                return _instance;
            }
        }

        public void LogDebug(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogInfo(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogWarning(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        public void LogError(string source, string message, params object[] args)
        {
            WriteLog(source, message, args);
        }

        private void WriteLog(string source, string message, object[] args)
        {
            var LogEntry = GetLogMessage(source, message, args);
            Console.WriteLine(LogEntry);
        }

        private string GetLogMessage(string source, string message, params object[] args)
        {
            var LogMessage = message;

            // Formats only when arguments are given, so a message with braces and no args passes
            // through unchanged; LogError("s", "x {0}", 5) writes "x 5".
            if (args != null && args.Length > 0)
            {
                LogMessage = string.Format(message, args);
            }

            return LogMessage;

        }
    }

}
