using System.Data;

namespace WorkSureConsole
{
    /// <summary>
    /// A dashboard chart's query, the query of the detail rows of one of its slices ({0} is the
    /// slice's name), and the rows of the last run.
    /// </summary>
    public class DashboardQuery
    {
        public DashboardQuery(string name, string query, string drillInQuery)
        {
            Name = name;
            Query = query;
            DrillInQuery = drillInQuery;
        }

        public string Name { get; private set; }
        public string Query { get; private set; }
        public string DrillInQuery { get; private set; }
        public DataTable Data { get; set; }
    }
}
