using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Reporting.WinForms;

namespace Utility
{
    public static class ReportsSupport
    {
        /// <summary>
        /// The configuration of each report definition (*.rdlc) in the folder; none for a missing
        /// folder.
        /// </summary>
        public static List<ReportConfig> RefreshReports(string folder)
        {
            List<ReportConfig> configs = new List<ReportConfig>();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return configs;

            foreach (string path in Directory.GetFiles(folder, "*.rdlc"))
            {
                try
                {
                    LocalReport report = new LocalReport();
                    report.ReportPath = path;
                    ReportConfig config = new ReportConfig();
                    config.LoadConfiguration(report);
                    configs.Add(config);
                }
                catch (Exception e)
                {
                    RALRAREXLog.Log.Error("Unreadable report definition " + path);
                    RALRAREXLog.Error(e);
                }
            }
            return configs;
        }

        /// <summary>
        /// Fetches the report definitions that the site lists in its index file ("index.txt" at
        /// the address, one file name a line): each one missing from the folder is new, each one
        /// whose content differs replaces the local one. Total is the number of definitions in
        /// the folder afterwards.
        /// </summary>
        public static void DownloadNewReports(string folder, string address, ref int newCount, ref int updatedCount,
            ref int total, WebProxy proxy)
        {
            try
            {
                Directory.CreateDirectory(folder);
                Uri site = new Uri(address.EndsWith("/") ? address : address + "/");
                using (WebClient client = new WebClient())
                {
                    if (proxy != null)
                        client.Proxy = proxy;
                    string index = client.DownloadString(new Uri(site, "index.txt"));
                    foreach (string line in index.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string name = Path.GetFileName(line.Trim());
                        if (name.Length == 0)
                            continue;
                        byte[] content = client.DownloadData(new Uri(site, Uri.EscapeDataString(name)));
                        string local = Path.Combine(folder, name);
                        if (!File.Exists(local))
                            newCount++;
                        else if (!File.ReadAllBytes(local).SequenceEqual(content))
                            updatedCount++;
                        else
                            continue;
                        File.WriteAllBytes(local, content);
                    }
                }
            }
            catch (Exception e)
            {
                RALRAREXLog.Error(e);
            }
            total = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.rdlc").Length : 0;
        }
    }
}
