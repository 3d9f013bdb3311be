// Stand-in for the maker's MIVITIX_Logging library, which is not to be had: only the members
// GALVOTRO calls, each writing one line to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace MIVITIX_Logging
{
    public static class Log
    {
        public static void Verbose(string message, int level)
        {
            Trace.WriteLine(string.Format("VERBOSE({0}) {1}", level, message));
        }

        public static void Error(Exception e, string message)
        {
            Trace.WriteLine(string.Format("ERROR {0}: {1}", message, e));
        }
    }

    /// <summary>
    /// Logs the time from its construction to its disposal under the given name.
    /// </summary>
    public class LogTimer : IDisposable
    {
        private readonly string _name;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        public LogTimer(string name)
        {
            _name = name;
        }

        public void Dispose()
        {
            Trace.WriteLine(string.Format("TIMER {0}: {1} ms", _name, _stopwatch.ElapsedMilliseconds));
        }
    }
}
