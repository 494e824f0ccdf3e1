using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Utility;

namespace WorkSureCommon
{
    /// <summary>
    /// A span of an application's use: which process, when it came to the front, for how long.
    /// </summary>
    [DataContract]
    public class AppUsageEntry
    {
        [DataMember]
        public string m_processName;
        [DataMember]
        public DateTime m_entryTime;
        [DataMember]
        public TimeSpan m_executionTime;
    }

    /// <summary>
    /// A monitored application on a machine, and the port of that machine's agent.
    /// </summary>
    public class MonitoredAppEntry
    {
        public string machine;
        public string process;
        public ushort port;
        public string user;
        public string title;
        public IntPtr handle;
        public int keyStroke;
        public string URL;

        public MonitoredAppEntry(string machine, string process, ushort port, string user, string title,
            IntPtr handle, int keyStroke, string url)
        {
            this.machine = machine;
            this.process = process;
            this.port = port;
            this.user = user;
            this.title = title;
            this.handle = handle;
            this.keyStroke = keyStroke;
            URL = url;
        }
    }

    /// <summary>
    /// The service that the WorkSure agent on each monitored machine offers.
    /// </summary>
    [ServiceContract(Namespace = "http://worksure/agent")]
    public interface IWorkSureAgent
    {
        /// <summary>
        /// The user's application use on that day.
        /// </summary>
        [OperationContract]
        List<AppUsageEntry> GetDayActivity(string user, DateTime day);
    }

    public static class WorkSureWCFSupport
    {
        public static string AgentAddress(string machine, int port)
        {
            return string.Format("http://{0}:{1}/WorkSureAgent", machine, port);
        }

        /// <summary>
        /// The day's entries of the entry's user, from the agent at the entry's machine and port;
        /// none, and a log line, when the agent cannot be reached.
        /// </summary>
        public static List<AppUsageEntry> GetDayActivity(MonitoredAppEntry entry, DateTime day)
        {
            // BasicHttpBinding, with a connection of its own for each call: under mono a call on a
            // kept-alive connection to the agent could wait until it timed out.
            CustomBinding binding = new CustomBinding(new BasicHttpBinding());
            binding.Elements.Find<HttpTransportBindingElement>().KeepAliveEnabled = false;
            ChannelFactory<IWorkSureAgent> factory = new ChannelFactory<IWorkSureAgent>(binding,
                new EndpointAddress(AgentAddress(entry.machine, entry.port)));
            try
            {
                List<AppUsageEntry> entries = factory.CreateChannel().GetDayActivity(entry.user, day);
                factory.Close();
                return entries ?? new List<AppUsageEntry>();
            }
            catch (Exception e)
            {
                RALRAREXLog.Log.Error("The agent on " + entry.machine + " cannot be reached: " + e.Message);
                factory.Abort();
                return new List<AppUsageEntry>();
            }
        }
    }
}
