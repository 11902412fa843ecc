using System.Diagnostics;

namespace MyLibrary
{
    /// <summary>
    /// Writes the connectors' messages to the trace output.
    /// </summary>
    public static class cMyTrace
    {
        public static void TraceErreur(string message) { Trace.TraceError(message); }
        public static void TraceDebug(string message) { Trace.WriteLine(message); }
    }
}
