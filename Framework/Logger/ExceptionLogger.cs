/*
 * Writes timestamped, leveled log lines to one text file in the program's base folder. The three
 * public methods only build the entry text, with class and method put in front for errors, and
 * pass a level tag to WriteEntry. WriteEntry appends under a static lock and drops any failure.
 */
using System;
using System.IO;

namespace Logger
{
    /// <summary>
    /// Appends each entry, with its time and the logger's name, to ExceptionLog.txt in the program's folder.
    /// </summary>
    public class ExceptionLogger
    {
        #region Members

        /// <summary>
        /// Static, so every ExceptionLogger in the process shares it and appends to the shared file
        /// one at a time.
        /// </summary>
        private static readonly object m_objLock = new object();
        private readonly string m_strName;

        #endregion Members

        public ExceptionLogger(string p_strName)
        {
            m_strName = p_strName;
        }

        #region Public Methods

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            WriteEntry("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            // The exception is joined through its ToString, so the entry carries its type, message
            // and stack trace, not just the message.
            WriteEntry("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_objException);
        }

        public void LogInformation(string p_strMessage)
        {
            WriteEntry("INFO", p_strMessage);
        }

        #endregion Public Methods

        private void WriteEntry(string p_strLevel, string p_strText)
        {
            try
            {
                lock (m_objLock)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExceptionLog.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + p_strLevel + " [" + m_strName + "] " + p_strText + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the caller.
            }
        }
    }
}
