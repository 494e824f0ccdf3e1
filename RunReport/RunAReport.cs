/*
 * Runs each job file path from the command line in turn, all against one shared database
 * connection. For each job it loads the job, skips it when it is disabled or not scheduled for
 * today's weekday, and runs the report. It then copies the output into the job's output folder
 * when one is set, and mails the output when the job has recipients. A failing job is logged and
 * printed, and the loop goes on to the next job. Any failure, like the usage error, sets the exit
 * code to 1, and nothing in this class sets it back to 0.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Threading;
using Utility;
using WorkSureCommon;
using WorkSureConsole;

namespace RunReport
{
    /// <summary>
    /// Runs each saved report job file given on the command line, and mails its output to the
    /// job's recipients.
    /// </summary>
    public class RunAReport
    {
        /// <summary>
        /// Holds the args array itself, not a copy; each entry is a path to a saved job file.
        /// </summary>
        private readonly string[] m_jobFiles;

        public RunAReport(string[] args)
        {
            m_jobFiles = args;
        }

        public void Run()
        {
            using (RALRAREXLog.Log.InfoCall())
            {
                // With no files, prints the usage and returns before any database object is
                // created.
                if (m_jobFiles.Length == 0)
                {
                    Console.WriteLine("Usage: RunReport JOBFILE [JOBFILE...]");
                    Console.WriteLine("Runs each report job file saved by the console and mails its output to the job's recipients.");
                    Environment.ExitCode = 1;
                    return;
                }

                // One database object serves every job and is closed once, after all jobs have
                // run.
                WorkSureDatabase wsd = new WorkSureDatabase();
                foreach (string jobFile in m_jobFiles)
                {
                    // Each job has its own try, so a job that throws is logged and printed by
                    // path, and the jobs after it still run.
                    try
                    {
                        RunJob(wsd, jobFile);
                    }
                    catch (Exception e)
                    {
                        RALRAREXLog.Error(e);
                        Console.WriteLine("{0}: {1}", jobFile, e.Message);
                        Environment.ExitCode = 1;
                    }
                }
                wsd.CloseConnection();
            }
        }

        /// <summary>
        /// Maps the system weekday onto the single matching Days bit, so it can be tested against a
        /// job's schedule; for example, Wednesday gives Days.Wednesday (4).
        /// </summary>
        private static Days Today()
        {
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Monday: return Days.Monday;
                case DayOfWeek.Tuesday: return Days.Tuesday;
                case DayOfWeek.Wednesday: return Days.Wednesday;
                case DayOfWeek.Thursday: return Days.Thursday;
                case DayOfWeek.Friday: return Days.Friday;
                case DayOfWeek.Saturday: return Days.Saturday;
                default: return Days.Sunday;
            }
        }

        private void RunJob(WorkSureDatabase wsd, string jobFile)
        {
            WorkSureJob job = new WorkSureJob();
            job.Load(jobFile);

            if (!job.m_bEnabled)
            {
                Console.WriteLine("{0}: skipped, the job is disabled.", job.m_jobName);
                return;
            }
            // The schedule is a set of Days bits: a Monday|Friday schedule (17) runs on a Friday,
            // since 17 & 16 = 16, and is skipped on a Tuesday, since 17 & 2 = 0.
            if ((job.m_schedule & Today()) == Days.None)
            {
                Console.WriteLine("{0}: skipped, the job is not scheduled for {1}.", job.m_jobName, DateTime.Now.DayOfWeek);
                return;
            }

            job.FigureOutDateRange();
            string output = job.RunReport(wsd);
            // A null or empty result means the report failed. The exit code is set without
            // throwing, so the remaining jobs still run.
            if (string.IsNullOrEmpty(output))
            {
                Console.WriteLine("{0}: the report could not be run; see the log {1}.", job.m_jobName, TracerX.Logger.LogFile);
                Environment.ExitCode = 1;
                return;
            }

            // Stays the report's own output path unless an output folder is set.
            string finalPath = output;
            if (!string.IsNullOrEmpty(job.m_outputFolder))
            {
                Directory.CreateDirectory(job.m_outputFolder);
                // The copy is named from the job name, then a timestamp of two-digit year, month,
                // day, hour, minute and second separated by spaces, then the output's extension. A
                // second run in the same second overwrites the earlier copy.
                finalPath = Path.Combine(job.m_outputFolder, job.m_jobName + " " + DateTime.Now.ToString("yy MM dd HH mm ss") + Path.GetExtension(output));
                File.Copy(output, finalPath, true);
            }

            // The mail always attaches the original output. That file is deleted after sending
            // only when a copy was kept, so the printed path still exists afterwards.
            if (job.m_emailList.Count > 0)
                MailOutput(job, output, finalPath != output);

            Console.WriteLine("{0}: {1}", job.m_jobName, finalPath);
        }

        /// <summary>
        /// Sends the output to the job's recipients and waits until it is sent. The temporary
        /// output is deleted once sent when a copy was kept in the output folder.
        /// </summary>
        private void MailOutput(WorkSureJob job, string output, bool deleteWhenSent)
        {
            // Passing true starts the sending thread at once.
            SMTPPool mailer = new SMTPPool(WorkSureConfiguration.ProductKeyName(), true);
            // The already started thread is stopped even when nothing is sent.
            if (!mailer.IsSetupValid())
            {
                Console.WriteLine("{0}: not mailed, the e-mail server is not set up.", job.m_jobName);
                mailer.StopSending();
                return;
            }

            MailMessage message = new MailMessage();
            foreach (string to in job.m_emailList)
                message.To.Add(new MailAddress(to.Trim()));
            message.Subject = job.m_jobName;
            // Uses the report's description as the body, or the job name when the job has no
            // report configuration.
            message.Body = job.m_rc == null ? job.m_jobName : job.m_rc.m_description;
            message.Attachments.Add(new Attachment(output));
            mailer.AddMessage(message, deleteWhenSent ? output : null);

            // Polls every 100 ms with no timeout. The pool removes a message after any send
            // attempt, failed or not, so a failed send also ends this wait.
            while (mailer.MessagesPending > 0)
                Thread.Sleep(100);
            mailer.StopSending();
        }
    }
}
