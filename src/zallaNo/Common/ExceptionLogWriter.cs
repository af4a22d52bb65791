/*
 * Appends exception reports to a daily text file in a log folder beside the application
 * executable, creating the folder if needed. WriterLog writes a timestamped header naming the
 * task, the exception text and a blank line, then closes the stream.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace zallaNo.Common
{
	public  class ExceptionLogWriter
	{
		/// <summary>
		/// The file name is the date as yyyyMMdd, one file a day.
		/// </summary>
		private static StreamWriter GetLogFileStream()
		{

			string folderPath=Application.StartupPath+"\\log";

			if(!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}


			string fileName=folderPath+"\\"+DateTime.Now.ToString("yyyyMMdd")+".log";

			if(!File.Exists(fileName))
			{
				return File.CreateText(fileName);
			}
			return File.AppendText(fileName);
		}

		public static void WriterLog(String taskTitle,System.Exception ex)
		{

			StreamWriter sw=null;
			try
			{
				// Nothing is caught here, so a failure to create the folder or open the file
				// reaches the caller, while finally still closes any stream already opened.
				sw=GetLogFileStream();

				sw.WriteLine((DateTime.Now.ToString())+" ------ 执行“"
					+taskTitle+"”操作时发生异常!");
				sw.WriteLine("异常信息:");
				sw.WriteLine(ex);
				sw.WriteLine();
			}
			finally
			{
				if(sw!=null)
				{
					sw.Close();
				}
			}
		}
	}
}
