/*
 * Records a failure either as one padded line appended to a text log or as an Error entry in the
 * system event log. EventError fills a LoggedError with component, version, procedure and
 * exception and passes it to EventLogger.WriteError. EventLog fills only the exception and passes
 * it to LogError, which reads nothing else from it.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObdaLin.Framework.Error
{
	#region Comments
	/// <summary>
	/// 错误信息，写入日志文件或系统事件日志
	/// </summary>
	#endregion Comments
	[Serializable]
	public class LoggedError
	{
        public Exception OriginalException;
        public string FailedComponent; 
        public string FailedProcedure;
        public string FailedComponentVersion;
        public Int32 SeverityLevel;
        public ErrorAction ActionTaken;

        public static void EventError(string Component, string Version,string Procedure, Exception ex)
        {
            LoggedError il = new LoggedError();
            il.OriginalException = ex;
            il.FailedComponent = Component;
            il.FailedComponentVersion = Version;
            il.FailedProcedure = Procedure;
            EventLogger l = new EventLogger();
            l.WriteError(il);

        }
		public static void EventLog(Exception ex)
		{
            LoggedError il = new LoggedError();
			il.OriginalException = ex;
            EventLogger l = new EventLogger();
			l.LogError(il);
		
		}
	}


	/// <summary>
	/// Summary description for EventLogger.
	/// </summary>
	public  class EventLogger
	{
		public void WriteError(LoggedError logItem)
		{
            // Holds 35 spaces, the pool that the padding below cuts from; no pad needs more than
            // 20.
            string sp = "                                   ";
            // Each call opens the file for appending, writes one line and closes it again.
            StreamWriter sw = WinFile.getFileSW("c:", "ElritraError.Log", FileMode.Append, Encoding.UTF8);
            string timestr = DateTime.Now.ToString();
            if (timestr.Length < 15)
                timestr = timestr + sp.Substring(0,15 - timestr.Length);
            string fc = logItem.FailedComponent ;
            // Values of 20 characters or more are left whole, so only shorter ones line up; "Save"
            // gains 16 spaces. FailedComponent and FailedProcedure must not be null, since their
            // Length is read.
            if (fc.Length < 20 )
                fc = fc + sp.Substring(0, 20 - fc.Length);
            string fp = logItem.FailedProcedure;
            if (fp.Length < 20)
                fp = fp + sp.Substring(0, 20 - fp.Length);
            sw.WriteLine(timestr + " " + fc + ":" + fp + ":" +
                logItem.OriginalException.Message);
            sw.Close();
		}
		public void LogError(LoggedError logItem)
        {
            System.Diagnostics.EventLog l = new System.Diagnostics.EventLog();
            l.Source = "ObdaLin";
            l.WriteEntry(logItem.OriginalException.Message, EventLogEntryType.Error);

		}
	}
}
