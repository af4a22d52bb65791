/*
 * Appends exception reports to a per-day text log in a log folder under the program's startup
 * path. WriterLog gets a writer from GetLogFileStream, which creates the folder if it is missing
 * and opens the day's file for creating or appending. It then writes a time-stamped header naming
 * the task, the exception and a blank line. The writer is closed in a finally block, so it is
 * released even when a write throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace zallaNo.CommClass
{
   public class ExceptionLogWriter
    {
        private static StreamWriter GetLogFileStream()
        {
            string fileDir = Application.StartupPath + @"\log";

            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }

            // The date parts are read from one DateTime.Now.
            DateTime now = DateTime.Now;
            int year = now.Year;
            int month = now.Month;
            int day = now.Day;
            // Month and day are padded to two digits, giving one file per calendar day.
            string fileName = fileDir + @"\" + year + month.ToString("00") + day.ToString("00") + ".log";

            if (!File.Exists(fileName))
            {
                return File.CreateText(fileName);
            }
            else
            {
                return File.AppendText(fileName);
            }
        }

        public static void WriterLog(string taskTitle, Exception ex)
        {
            StreamWriter sw = null;

            try
            {
                sw = GetLogFileStream();
                sw.WriteLine(DateTime.Now.ToString() + " ------ 执行“" + taskTitle + "”操作时发生异常!");
                sw.WriteLine("异常信息:");
                // Writing the exception object writes its ToString() text, which includes its
                // type, message and stack trace.
                sw.WriteLine(ex);
                sw.WriteLine();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }

    }
}
