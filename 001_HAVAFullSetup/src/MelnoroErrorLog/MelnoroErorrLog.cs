/*
 * The wizard's error log: each WriteToLog appends one line, stamped with the local date and time,
 * to the file LogFilePath names (Form1_Load names one file a day in the start folder). The
 * wizard's threads log at the same time, so writes are serialised. A write that fails, or one
 * made before LogFilePath is set, returns false and is otherwise ignored.
 */
using System;
using System.IO;

namespace HAVAFullSetup.MelnoroErrorLog
{
	public class MelnoroErorrLog
	{
		private static object m_objLock = new object();
		private string m_strLogFilePath = null;

		/// <summary>
		/// The file the log lines are appended to; it is created on the first write.
		/// </summary>
		public string LogFilePath
		{
			get { return m_strLogFilePath; }
			set { m_strLogFilePath = value; }
		}

		/// <summary>
		/// Appends the text as one line.
		/// </summary>
		public bool WriteToLog(string strText)
		{
			if (m_strLogFilePath == null || m_strLogFilePath.Length == 0)
				return false;
			string strLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + strText + Environment.NewLine;
			try
			{
				lock (m_objLock)
				{
					File.AppendAllText(m_strLogFilePath, strLine);
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Appends the exception's type, message and the method it came from; with
		/// bWriteStackTrace the whole stack trace follows on further lines.
		/// </summary>
		public bool WriteToLog(bool bWriteStackTrace, Exception objException)
		{
			string strText = "Exception " + objException.GetType().FullName + ": " + objException.Message;
			if (objException.TargetSite != null)
				strText += " (in " + objException.TargetSite.Name + ")";
			if (bWriteStackTrace && objException.StackTrace != null)
				strText += Environment.NewLine + objException.StackTrace;
			return WriteToLog(strText);
		}
	}
}
