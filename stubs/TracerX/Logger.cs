// Stand-in for the TracerX logging library, written for this project: a Logger that writes
// timestamped lines to a log file, with InfoCall() marking the entry and exit of a method.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TracerX
{
    public class Logger
    {
        private static readonly object s_lock = new object();
        private readonly string m_name;

        /// <summary>
        /// The file every logger appends to; by default "<process>.log" in the temp folder.
        /// </summary>
        public static string LogFile = Path.Combine(Path.GetTempPath(),
            Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ".log");

        private Logger(string name)
        {
            m_name = name;
        }

        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }

        public CallEnder InfoCall()
        {
            string method = new StackFrame(1).GetMethod().Name;
            Write("INFO", "Entering " + method);
            return new CallEnder(this, method);
        }

        public void Info(params object[] items)
        {
            Write("INFO", items);
        }

        public void Error(params object[] items)
        {
            Write("ERROR", items);
        }

        internal void Write(string level, params object[] items)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2} {3}: {4}", DateTime.Now,
                System.Threading.Thread.CurrentThread.ManagedThreadId, level, m_name,
                string.Join(" ", items.Select(i => i == null ? "(null)" : i.ToString())));
            lock (s_lock)
            {
                try
                {
                    File.AppendAllText(LogFile, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }

    /// <summary>
    /// Returned by Logger.InfoCall(); disposing it logs the end of the call.
    /// </summary>
    public class CallEnder : IDisposable
    {
        private readonly Logger m_logger;
        private readonly string m_method;

        internal CallEnder(Logger logger, string method)
        {
            m_logger = logger;
            m_method = method;
        }

        public void Dispose()
        {
            m_logger.Write("INFO", "Leaving " + m_method);
        }
    }
}
