// Stand-in for the WorkSure agent, the service that runs on each monitored machine and that the
// console's timeline asks for a user's activity of a day (IWorkSureAgent), written for this
// project. It answers from a WorkSure database file: that user's rows of that day.
// Usage: WorkSureAgent.exe PORT DATABASEFILE
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using WorkSureCommon;

namespace WorkSureAgent
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class Agent : IWorkSureAgent
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly string m_databaseFile;

        public Agent(string databaseFile)
        {
            m_databaseFile = databaseFile;
        }

        public List<AppUsageEntry> GetDayActivity(string user, DateTime day)
        {
            List<AppUsageEntry> entries = new List<AppUsageEntry>();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + m_databaseFile))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("select process, eventTime, executionTime from WorkSure " +
                    "where user = @user and eventTime >= @from and eventTime < @to order by eventTime", conn);
                cmd.Parameters.AddWithValue("@user", user);
                cmd.Parameters.AddWithValue("@from", day.Date.ToString(TimeFormat, CultureInfo.InvariantCulture));
                cmd.Parameters.AddWithValue("@to", day.Date.AddDays(1).ToString(TimeFormat, CultureInfo.InvariantCulture));
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        entries.Add(new AppUsageEntry
                        {
                            m_processName = Convert.ToString(reader[0]),
                            m_entryTime = DateTime.ParseExact(Convert.ToString(reader[1]), TimeFormat, CultureInfo.InvariantCulture),
                            m_executionTime = TimeSpan.FromSeconds(Convert.ToDouble(reader[2]))
                        });
                }
            }
            return entries;
        }
    }

    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: WorkSureAgent.exe PORT DATABASEFILE");
                return 1;
            }
            string address = WorkSureWCFSupport.AgentAddress("localhost", Convert.ToInt32(args[0]));
            ServiceHost host = new ServiceHost(new Agent(args[1]));
            host.AddServiceEndpoint(typeof(IWorkSureAgent), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("The WorkSure agent stand-in listens at " + address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
