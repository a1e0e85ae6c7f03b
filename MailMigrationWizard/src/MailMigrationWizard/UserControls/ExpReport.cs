/*
 * Progress window for an export. The grid's columns are looked up by name, and CurrentPST uses the
 * status column to find the file being worked on. Pause and Resume send that file's path through
 * their events while switching which of the two buttons is enabled; Stop raises a parameterless
 * event. Each event is raised only when something has subscribed, so without subscribers the
 * buttons change only their own state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MailMigrationWizard.UserControls
{
    /// <summary>
    /// The export's progress dialog: one row per file with its counts and status. Pause, Resume and Stop
    /// are handed to the export through the events; OK closes the dialog and gives the main window back.
    /// </summary>
    public class ExpReport : Form
    {
        public delegate void StopExportProcess();
        public delegate void PauseExportProcess(string p_PSTName);
        public delegate void ResumeExportProcess(string p_PSTName);
        public event StopExportProcess eveStopExportProcess;
        public event PauseExportProcess evePauseExportProcess;
        public event ResumeExportProcess eveResumeExportProcess;

        public DataGridView dtGrdVwFinalReport = new DataGridView();
        public ProgressBar FinalProgress = new ProgressBar();
        public Label lblPercent = new Label();
        public Button btnPause = new Button();
        public Button btnResume = new Button();
        public Button btnCancel = new Button();
        public Button btnExport = new Button();
        public Button btnOk = new Button();
        private MainForm m_objMainForm;
        private string m_strPausedPST;

        public ExpReport(SecondStepUserControl p_objSecondStep, MainForm p_objMainForm)
        {
            m_objMainForm = p_objMainForm;
            Text = MessageClass.strAppName + " - Export Report";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(980, 420);
            // No control box, so the title bar offers no close button and OK is the way out the
            // code provides.
            ControlBox = false;

            dtGrdVwFinalReport.Dock = DockStyle.Fill;
            dtGrdVwFinalReport.AllowUserToAddRows = false;
            dtGrdVwFinalReport.ReadOnly = true;
            dtGrdVwFinalReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Pairs of column name and header; CurrentPST reads FinalReportStatus and
            // FinalRepFilePath by these names.
            string[,] l_arrColumns = { { "FinalRepFilePath", "PST File" }, { "FinalRepGSuiteUser", "G Suite User" }, { "FinalRepMails", "Mails" },
                                       { "FinalRepContacts", "Contacts" }, { "FinalRepDistList", "Dist. Lists" }, { "FinalRepNotes", "Notes" },
                                       { "FinalRepCalendars", "Calendars" }, { "FinalRepTasks", "Tasks" }, { "FinalRepJournals", "Journals" },
                                       { "FinalRepSize", "Size" }, { "FinalRepDuration", "Duration" }, { "FinalReportStatus", "Status" } };
            for (int i = 0; i < l_arrColumns.GetLength(0); i++)
                dtGrdVwFinalReport.Columns.Add(l_arrColumns[i, 0], l_arrColumns[i, 1]);

            // Right to left, so the first control added sits rightmost: OK, Stop, Resume, Pause,
            // Export, then the percent label, with the progress bar at the left.
            FlowLayoutPanel l_objButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            AddButton(l_objButtons, btnOk, "OK", btnOk_Click);
            AddButton(l_objButtons, btnCancel, "Stop", btnCancel_Click);
            AddButton(l_objButtons, btnResume, "Resume", btnResume_Click);
            AddButton(l_objButtons, btnPause, "Pause", btnPause_Click);
            // Export gets its text but no click handler here.
            AddButton(l_objButtons, btnExport, "Export", null);
            // Resume starts off and is turned on only by a Pause that found a file.
            btnResume.Enabled = false;
            lblPercent.AutoSize = true;
            FinalProgress.Width = 300;
            l_objButtons.Controls.Add(lblPercent);
            l_objButtons.Controls.Add(FinalProgress);

            Controls.Add(dtGrdVwFinalReport);
            Controls.Add(l_objButtons);
        }

        private static void AddButton(Control p_objParent, Button p_objButton, string p_strText, EventHandler p_objClick)
        {
            p_objButton.Text = p_strText;
            if (p_objClick != null)
                p_objButton.Click += p_objClick;
            p_objParent.Controls.Add(p_objButton);
        }

        // The file the export is on: the first row that has not ended.
        private string CurrentPST()
        {
            foreach (DataGridViewRow l_objRow in dtGrdVwFinalReport.Rows)
            {
                // A row with no status reads as "" and so counts as not ended; when no open row
                // exists, the method returns null.
                string l_strStatus = Convert.ToString(l_objRow.Cells["FinalReportStatus"].Value);
                if (l_strStatus != "Completed" && l_strStatus != "Failed" && l_strStatus != "Stopped")
                    return Convert.ToString(l_objRow.Cells["FinalRepFilePath"].Value);
            }
            return null;
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // The path is kept so that Resume sends the same file even if the row statuses change
            // in the meantime.
            m_strPausedPST = CurrentPST();
            // With no unfinished row, nothing changes and no event is raised.
            if (m_strPausedPST == null)
                return;
            btnPause.Enabled = false;
            btnResume.Enabled = true;
            if (evePauseExportProcess != null)
                evePauseExportProcess(m_strPausedPST);
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            btnResume.Enabled = false;
            btnPause.Enabled = true;
            if (eveResumeExportProcess != null)
                eveResumeExportProcess(m_strPausedPST);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Stop turns off both Pause and Resume but stays enabled itself.
            btnPause.Enabled = btnResume.Enabled = false;
            if (eveStopExportProcess != null)
                eveStopExportProcess();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closing does not re-enable the main window, so it is switched on here first.
            m_objMainForm.Enabled = true;
            Close();
        }
    }
}
