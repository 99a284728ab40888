/*
 * Appends timestamped lines to a text log and rotates it to a single backup once it grows past a
 * size limit. The level-taking overloads drop messages above a static threshold and prefix the
 * level name. They then hand off to the (message, exception) overload, which does all file work
 * under a lock on the type and swallows any exception it raises. All settings are static and
 * shared across the process.
 */
using System;
using System.IO;

namespace EvreRia
{
	public static class AqLog
	{
		public static void Log(LogLevel iLevel, String Message)
		{
			Log (iLevel, Message, null);
		}

		public static void Log(String Message)
		{
			// This path skips level filtering and adds no level prefix.
			Log (Message, null);
		}

		public static void Log(LogLevel iLevel, String Message,Exception Ex)
		{
			// Levels run from ERROR (0) to TRACE (4); with the INFO threshold, DEBUG and TRACE are
			// dropped while ERROR, WARNING and INFO pass.
			if (m_loglevel < iLevel) return;
		
			Log(string.Format("{0}:: {1}",iLevel.ToString(),Message),Ex);
		}

		public static void Log(String Message,Exception Ex)
		{
			try
			{
                // The lock covers the check, the rotation and the write, so two threads in this
                // process cannot both rotate or interleave lines.
                lock (typeof(AqLog))
                {
                    // create the missing log file
                    if (File.Exists(m_logFile))
                    {
                        FileInfo fi = new FileInfo(m_logFile);
                        // we only create 2 kind of log files, so just delete the older one
                        if (fi.Length > m_maxFileSize)
                        {
                            // File.Move fails when the target exists, so the previous backup is
                            // deleted first and only one old file is kept.
                            if (File.Exists(m_oldLogFile)) File.Delete(m_oldLogFile);
                            File.Move(m_logFile, m_oldLogFile);

                            File.Create(m_logFile).Close();
                        }
                    }
                    else
                    {
                        File.Create(m_logFile).Close();
                    }


                    // Opens in append mode; the file is guaranteed to exist by the steps above.
                    using (StreamWriter sw = new StreamWriter(m_logFile, true))
                    {
                        if (Ex == null)
                        {
                            sw.WriteLine("{0}: {1}", DateTime.Now, Message);
                        }
                        else
                        {
                            sw.WriteLine("{0}: {1} --{2} - {3} ", DateTime.Now, Message, Ex.Message, Ex.StackTrace);
                        }
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
		}

		private static LogLevel m_loglevel = LogLevel.INFO;
        /// <summary>
        /// LogFile can redirect the log, but the backup path stays fixed, so rotation still moves
        /// the file to this backup name.
        /// </summary>
        private static string m_logFile = @"c:\tmp\EvreRia.log";
		private static string m_oldLogFile = @"c:\tmp\EvreRia_old.log";
		private static int m_maxFileSize = 4145152;
		#region getters/setters
		public static String LogFile
		{
			get { return m_logFile; }
			set { m_logFile = value; }
		}

		#endregion

		public enum LogLevel
		{ 
			ERROR,
			WARNING,
			INFO,
			DEBUG,
			TRACE
		}
	}

}
