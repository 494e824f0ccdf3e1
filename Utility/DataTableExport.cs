/*
 * Writes a DataTable to a file as XML with its schema, as CSV or as a bare HTML table, or turns it
 * into a delimiter-separated string in memory. Every cell goes through
 * UsefulFunctions.ColumnToString, so null and DBNull cells become empty text. CSV fields are
 * quoted only when they need it, and HTML cells and headers are HTML-encoded. The string form does
 * no quoting at all.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;

namespace Utility
{
    /// <summary>
    /// Writes a table to a file, or to a string of separated values.
    /// </summary>
    public static class DataTableExport
    {
        public static void ExportToXML(DataTable dt, string path)
        {
            // Names an unnamed table "Data", since DataTable.WriteXml throws for a table without a
            // name. This renames the caller's own table.
            if (string.IsNullOrEmpty(dt.TableName))
                dt.TableName = "Data";
            dt.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        public static void ExportToCSV(DataTable dt, string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                // Writes the header line first, then one line per row, in column order.
                sw.WriteLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))));
                foreach (DataRow row in dt.Rows)
                    sw.WriteLine(string.Join(",", row.ItemArray.Select(o => CsvField(UsefulFunctions.ColumnToString(o)))));
            }
        }

        /// <summary>
        /// Quotes a field only when it holds a comma, a quote or a line break, and doubles any
        /// inner quotes: a,b becomes "a,b", say "hi" becomes "say ""hi""", and abc stays as it is.
        /// </summary>
        private static string CsvField(string s)
        {
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return s;
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        public static void ExportToHTML(DataTable dt, string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("<html><body><table border=\"1\">");
                sw.WriteLine("<tr>" + string.Concat(dt.Columns.Cast<DataColumn>().Select(c => "<th>" + WebUtility.HtmlEncode(c.ColumnName) + "</th>")) + "</tr>");
                foreach (DataRow row in dt.Rows)
                    sw.WriteLine("<tr>" + string.Concat(row.ItemArray.Select(o => "<td>" + WebUtility.HtmlEncode(UsefulFunctions.ColumnToString(o)) + "</td>")) + "</tr>");
                sw.WriteLine("</table></body></html>");
            }
        }

        /// <summary>
        /// The column names, then each row, a line each, the fields joined by the separator; ""
        /// for a null table.
        /// </summary>
        public static string DataTableToDSVString(DataTable dt, char separator)
        {
            // Rows are joined with "\n" and there is no trailing line break. For example, columns
            // A and B with one row of 1 and null, using ';', give "A;B\n1;".
            if (dt == null)
                return "";
            string sep = separator.ToString();
            string s = string.Join(sep, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            foreach (DataRow row in dt.Rows)
                s += "\n" + string.Join(sep, row.ItemArray.Select(o => UsefulFunctions.ColumnToString(o)));
            return s;
        }
    }
}
