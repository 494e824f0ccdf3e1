// Stand-in for Microsoft.Reporting.WinForms (the report viewer and its renderer), written for
// this project. A plain renderer: it reads the report parameters from the RDLC's XML and renders
// the parameters and the bound data as plain text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    /// <summary>
    /// A parameter of the loaded definition, with its default value(s) from the RDLC.
    /// </summary>
    public class ReportParameterInfo
    {
        public string Name { get; internal set; }
        public IList<string> Values { get; internal set; }
    }

    public class LocalReport
    {
        private string m_reportPath;
        private XDocument m_definition;
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public ReportDataSourceCollection DataSources { get; private set; }

        public string ReportPath
        {
            get { return m_reportPath; }
            set
            {
                m_reportPath = value;
                // The file is read as soon as the path is set, so a missing or malformed file
                // throws here; Microsoft's LocalReport reads the definition only when it processes
                // the report.
                using (TextReader tr = new StreamReader(value))
                    LoadReportDefinition(tr);
            }
        }

        public void LoadReportDefinition(TextReader definition)
        {
            m_definition = XDocument.Load(definition);
            m_values.Clear();
        }

        public IList<ReportParameterInfo> GetParameters()
        {
            List<ReportParameterInfo> parameters = new List<ReportParameterInfo>();
            if (m_definition == null)
                return parameters;
            foreach (XElement p in m_definition.Descendants().Where(e => e.Name.LocalName == "ReportParameter"))
            {
                string name = (string)p.Attribute("Name");
                // Default values are the raw text of the RDLC's Value elements, so an expression
                // such as =Today() stays as written, whereas Microsoft's LocalReport evaluates it.
                List<string> values = p.Elements().Where(e => e.Name.LocalName == "DefaultValue")
                    .Descendants().Where(e => e.Name.LocalName == "Value").Select(e => e.Value).ToList();
                string value;
                if (m_values.TryGetValue(name, out value))
                    values = new List<string> { value };
                parameters.Add(new ReportParameterInfo { Name = name, Values = values });
            }
            return parameters;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
                m_values[p.Name] = p.Values.FirstOrDefault();
        }

        /// <summary>
        /// Renders the parameters, then the columns and rows of each data source, as plain text,
        /// whatever the format asked for; a render with no format named fails.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (string.IsNullOrEmpty(format))
                throw new ArgumentOutOfRangeException("format");
            mimeType = "text/plain";
            encoding = "utf-8";
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(RenderText());
        }

        internal string RenderText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ReportParameterInfo p in GetParameters())
                sb.AppendLine(p.Name + ": " + string.Join(", ", p.Values));
            foreach (ReportDataSource ds in DataSources)
            {
                sb.AppendLine();
                DataTable dt = ds.Value as DataTable;
                if (dt == null && ds.Value is IDataReader)
                {
                    dt = new DataTable();
                    dt.Load((IDataReader)ds.Value);
                }
                // A value that is neither a DataTable nor an IDataReader, such as a list of
                // objects, is skipped here, whereas Microsoft's renderer also binds such
                // enumerables.
                if (dt == null)
                    continue;
                sb.AppendLine(string.Join("\t", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in dt.Rows)
                    sb.AppendLine(string.Join("\t", row.ItemArray.Select(o => Convert.ToString(o))));
            }
            return sb.ToString();
        }
    }
}
