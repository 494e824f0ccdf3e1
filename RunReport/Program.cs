/*
 * Entry point: hands the command-line arguments to RunAReport and runs it.
 */
using WorkSureConsole;
using Utility;
using TracerX;

namespace RunReport
{
    class Program
    {
        static void Main(string[] args)
        {
            RunAReport r = new RunAReport(args);
            r.Run();
        }
    }
}
