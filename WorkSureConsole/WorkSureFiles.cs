/*
 * Lists the .wsr archive files in a folder on a remote machine and parses each file name into a
 * day, a machine and a user. WorkSureArchive.EnumFiles builds the share path, wraps each file in a
 * WorkSureFile and adds it to WorkSureFiles. Names that fail to parse, and a folder that can't be
 * listed, are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WorkSureCommon;

namespace WorkSureConsole
{
    public class WorkSureFile
    {
        public DateTime m_day;

        public DateTime Date { get { return m_day; } }
        private string m_userName;
        public string UserName { get { return m_userName; } }
        private string m_machine;
        public string Machine { get { return m_machine; } }
        private string m_fileName;
        public string ArchivePath { get { return m_fileName; } }

        /// <summary>
        /// Expects a base name of the form yymmdd-machine-user; the first six digits give year
        /// (plus 2000), month and day. For yymmdd-HOST-A-USER1 the machine is HOST-A and the user
        /// is USER1.
        /// </summary>
        public WorkSureFile(string fileName)
        {
            m_fileName = fileName;
            string nameOnly = Path.GetFileNameWithoutExtension(m_fileName);
            string[] parts = nameOnly.Split('-');
            // The machine's name may hold dashes; the user's name is the last part.
            m_machine = string.Join("-", parts, 1, parts.Length - 2);
            // With fewer than three dash-separated parts this line or the one above throws, as do
            // bad digits or an invalid day below; EnumFiles then logs and skips the file.
            m_userName = parts[Math.Max(2, parts.Length - 1)];

            int year = Convert.ToInt32(parts[0].Substring(0, 2)) + 2000;
            int month = Convert.ToInt32(parts[0].Substring(2, 2));
            int day = Convert.ToInt32(parts[0].Substring(4, 2));
            m_day = new DateTime(year, month, day);
        }
    }

    public class WorkSureArchive
    {
        private string m_userName;
        public string UserName { get { return m_userName; } }
        private string m_machine;
        public string Machine { get { return m_machine; } }
        private string m_folder;
        private List<WorkSureFile> m_workSureFiles;
        public List<WorkSureFile> WorkSureFiles { get { return m_workSureFiles; } }

        public WorkSureArchive(string userName, string machine, string folder)
        {
            m_userName = userName;
            m_machine = machine;
            m_folder = folder;
            m_workSureFiles = new List<WorkSureFile>();
        }

        public void EnumFiles()
        {
            // Maps a local folder on the machine to its administrative share, so machine HOST and
            // folder D:\Logs give \\HOST\D$\Logs; every colon in the string is replaced, the
            // machine part included.
            string path = string.Format(@"\\{0}\{1}", m_machine, m_folder).Replace(":", "$");
            string[] files = null;
            try
            {
                files = Directory.GetFiles(path, "*.wsr");
                foreach (string f in files)
                {
                    try
                    {
                        m_workSureFiles.Add(new WorkSureFile(f));
                    }
                    catch (Exception e)
                    {
                        Utility.RALRAREXLog.Error(e);
                    }
                }
            }
            catch (Exception e)
            {
                Utility.RALRAREXLog.Error(e);
            }
        }
    }
}
