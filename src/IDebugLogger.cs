/*
 * Declares four logging calls, from debug to error, each taking a source label, a message and any
 * number of further arguments.
 */
namespace DTMAwareness
{
    /// <summary>
    /// Logging members that DebugLogger provides.
    /// </summary>
    internal interface IDebugLogger
    {
        void LogDebug(string source, string message, params object[] args);

        void LogInfo(string source, string message, params object[] args);

        void LogWarning(string source, string message, params object[] args);

        void LogError(string source, string message, params object[] args);
    }
}
