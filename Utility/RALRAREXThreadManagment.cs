using System.Threading;

namespace Utility
{
    /// <summary>
    /// A named background worker thread: the thread given to m_thread takes the name and does not
    /// keep the program running.
    /// </summary>
    public class RALRAREXThreadManagment
    {
        private readonly string m_name;
        private Thread m_workThread;

        public RALRAREXThreadManagment(string name)
        {
            m_name = name;
        }

        public Thread m_thread
        {
            get { return m_workThread; }
            set
            {
                m_workThread = value;
                m_workThread.Name = m_name;
                m_workThread.IsBackground = true;
            }
        }
    }
}
