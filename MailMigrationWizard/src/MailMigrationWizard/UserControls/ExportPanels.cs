using System.Data;
using System.Windows.Forms;

namespace MailMigrationWizard.UserControls
{
    // The panels of the export targets that this program has no writer for (PST, MBOX, Office 365): the
    // members the export step reads, no more.

    public class ExportToPST : UserControl
    {
        public bool m_IsDominoMailBoxSelected = false;
        public string DestPath;

        public FilterOptions GetFilterOptions()
        {
            return new FilterOptions();
        }
    }

    public class ExportToMBOX : UserControl
    {
        public bool m_IsDominoMailBoxSelected = false;
        public string DestPath;

        public FilterOptions GetFilterOptions()
        {
            return new FilterOptions();
        }
    }

    public class ExportToOffice365 : UserControl
    {
        public bool m_IsDominoMailBoxSelected = false;
        public bool m_ISOffice365UserImpersonation = false;
        public string m_Office365AdminUserID;
        public string m_Office365AdminPassword;
        private DataTable m_objSelNSFDataTable;

        public ExportToOffice365(DataTable p_objSelNSFDataTable)
        {
            m_objSelNSFDataTable = p_objSelNSFDataTable;
        }

        public FilterOptions GetFilterOptions()
        {
            return new FilterOptions();
        }

        public DataTable GetSelectedNSFDataTable()
        {
            return m_objSelNSFDataTable;
        }
    }

    /// <summary>
    /// The first step of the wizard's other targets; the G Suite wizard starts with the add-files step.
    /// </summary>
    public class FirstStepUsrCntrl : UserControl
    {
        public FirstStepUsrCntrl(MainForm p_objMainForm, bool p_IsDemoVersion)
        {
        }
    }

    public class ExchangeUsrCntrl : UserControl
    {
    }
}
