/*
 * Writes lines to the System.Diagnostics trace listeners: Reporter supplies the level and
 * component enums, VerbosityTrace filters messages by the static Level and prefixes "[component]",
 * and Tracer logs an exception with its method and thread.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace Zalvazo.Diagnostics
{
    public static class Reporter
    {
        public enum Verbosity
        {
            /// <summary>
            /// Starting at 1 numbers the levels 1 to 5, so the comparison with Level orders them
            /// numerically.
            /// </summary>
            Level1 = 1,
            Level2,
            Level3,
            Level4,
            Level5
        }

        public enum Component
        {
            ConfigApp
        }
    }

    /// <summary>
    /// Trace messages up to a verbosity level (Level5 is the most detailed) to the
    /// System.Diagnostics trace listeners.
    /// </summary>
    public static class VerbosityTrace
    {
        public static Reporter.Verbosity Level = Reporter.Verbosity.Level5;

        public static void TraceMsg(Reporter.Verbosity verbosity, Reporter.Component component, string message)
        {
            // A message passes when its level is at or below Level; with the default Level5, every
            // level passes.
            if (verbosity <= Level)
                Trace.WriteLine(string.Format("[{0}] {1}", component, message));
        }

        /// <summary>
        /// Not filtered and has no component prefix.
        /// </summary>
        public static void TraceMsg(string message)
        {
            Trace.WriteLine(message);
        }

        /// <summary>Traces the name of the calling method.</summary>
        public static void TraceMethodName(Reporter.Verbosity verbosity, Reporter.Component component)
        {
            // Frame 1 is the method that called TraceMethodName, not TraceMethodName itself.
            MethodBase caller = new StackFrame(1).GetMethod();
            TraceMsg(verbosity, component, caller.DeclaringType.Name + "." + caller.Name);
        }
    }

    public static class Tracer
    {
        public static void InsertTraceData(MethodBase method, Thread thread, Exception ex)
        {
            Trace.WriteLine(string.Format("{0}.{1} (thread {2}): {3}", method.DeclaringType.Name, method.Name, thread.ManagedThreadId, ex));
        }
    }
}
