/*
 * Fills a report's self-description from the default values of its ReportName, SubHeader,
 * SelectString, Description and AllowCustomization parameters, together with the report's path.
 * Any of these that is missing becomes "" or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Reporting.WinForms;

namespace Utility
{
    /// <summary>
    /// What a report definition says of itself, read from its parameters' default values.
    /// </summary>
    [Serializable]
    public class ReportConfig
    {
        public string m_name = "";
        public string m_subHeaderStr = "";
        public string m_selectString = "";
        public string m_description = "";
        public bool m_bAllowCustomization;
        public string m_path = "";

        public void LoadConfiguration(LocalReport report)
        {
            // Parameter names are matched ignoring case, and a parameter without a default value
            // maps to "". Two names that differ only in case make ToDictionary throw.
            Dictionary<string, string> defaults = report.GetParameters()
                .ToDictionary(p => p.Name, p => p.Values.FirstOrDefault() ?? "", StringComparer.OrdinalIgnoreCase);
            string value;
            m_name = defaults.TryGetValue("ReportName", out value) ? value : "";
            m_subHeaderStr = defaults.TryGetValue("SubHeader", out value) ? value : "";
            m_selectString = defaults.TryGetValue("SelectString", out value) ? value : "";
            m_description = defaults.TryGetValue("Description", out value) ? value : "";
            // True only for "true" in any case, such as "True" or "TRUE"; "1" or "yes" gives
            // false.
            m_bAllowCustomization = defaults.TryGetValue("AllowCustomization", out value) && string.Compare(value, "true", true) == 0;
            m_path = report.ReportPath ?? "";
        }

        // Shown by name in the report list.
        public override string ToString()
        {
            return m_name;
        }
    }
}
