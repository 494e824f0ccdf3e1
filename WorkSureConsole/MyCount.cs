/*
 * Registers a SQLite aggregate function, MyCount, that takes any number of arguments and counts
 * the rows of each group.
 */
using System.Data.SQLite;

namespace WorkSureConsole
{
    [SQLiteFunction(Name = "MyCount", Arguments = -1, FuncType = FunctionType.Aggregate)]
    internal class MyCount : SQLiteFunction
    {
        public override void Step(object[] args, int nStep, ref object contextData)
        {
            // The first row starts the count at one and each later row adds one; the argument
            // values themselves are never read.
            if (contextData == null)
                contextData = 1;
            else
                contextData = (int)contextData + 1;
        }

        public override object Final(object contextData)
        {
            return contextData;
        }
    }
}
