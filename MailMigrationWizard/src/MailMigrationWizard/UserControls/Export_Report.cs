/*
 * Gathers export failures, each a subject, folder path and reason, into one static list shared by
 * all callers in the assembly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MailMigrationWizard.UserControls
{
    class Fail_Report
    {
        internal String m_strSubject;
        internal String m_strFolderPath;
        internal string m_strReason;
        /// <summary>
        /// Arguments map in order to subject, folder path and reason.
        /// </summary>
        internal Fail_Report(String p_strSubject, String p_FolderPath, String p_Reason)
        {
            m_strSubject = p_strSubject;
            m_strFolderPath = p_FolderPath;
            m_strReason = p_Reason;
        }
    }
    static class Export_Report
    {
        internal static List<Fail_Report> m_LstError = new List<Fail_Report>();
        private static int m_Index = 0;
        /// <summary>
        /// Appends to m_LstError in memory; duplicates are kept.
        /// </summary>
        internal static void addFailReport(this Fail_Report p_objFailReport)
        {
            // Being an extension method, callers can write report.addFailReport().
            m_LstError.Add(p_objFailReport);
        }
    }
}
