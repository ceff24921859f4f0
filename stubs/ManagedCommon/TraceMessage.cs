// Stand-in for the outside ManagedCommon tracing library: only the member DTMAwareness calls.
namespace ManagedCommon.Utils.Tracing
{
    using System;

    /// <summary>
    /// Writes error traces to standard error.
    /// </summary>
    public static class TraceMessage
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
