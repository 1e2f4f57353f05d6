using System;
using System.IO;

namespace jalnoVex.Utils
{
	public static class LogUtils
	{
		/// <summary>
		/// Appends the time, the message and the exception as one entry to rdptest0.log beside the program.
		/// </summary>
		public static void WriteLog(Exception exception, string message)
		{
			File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rdptest0.log"), DateTime.Now + " " + message + exception + Environment.NewLine);
		}
	}
}
