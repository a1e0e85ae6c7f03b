/*
 * Collects, for each PST file row, the target account and its password, along with the export's
 * item types and filters. Login only checks that the account contains @ and that a password is
 * given, then puts a shared green mark in the row's Authentication cell. GetSelectedNSFDataTable
 * returns just the rows carrying that mark. GetFilterOptions copies the panel's controls into a
 * FilterOptions and adds the AdvanceSettings dialog's values only when both the checkbox and the
 * dialog's own flag say so.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SysFramework.Tools;

namespace MailMigrationWizard.UserControls
{
    /// <summary>
    /// The G Suite panel of the export step: a row per PST file with the G Suite account it goes to, the
    /// account's password and a Login that marks the row ready; the item types, their date filters, the
    /// incremental flag and Advance Settings.
    /// </summary>
    public class ExportToGSuite : UserControl
    {
        public DataGridView MailBoxGridView = new DataGridView();
        public bool m_IsDominoMailBoxSelected = false;
        public bool m_IsIncremental = false;
        public CheckBox chkMail = new CheckBox { Text = "Mails", Checked = true };
        public CheckBox chkCalendar = new CheckBox { Text = "Calendars", Checked = true };
        public CheckBox chkContact = new CheckBox { Text = "Contacts", Checked = true };
        public CheckBox chkEmailDateFilter = new CheckBox { Text = "Mails from" };
        public DateTimePicker dtpEmailFrom = new DateTimePicker { Width = 250 }, dtpEmailTo = new DateTimePicker { Width = 250 };
        public CheckBox chkCalendarDateFilter = new CheckBox { Text = "Calendars from", AutoSize = true };
        public DateTimePicker dtpCalFrom = new DateTimePicker { Width = 250 }, dtpCalTo = new DateTimePicker { Width = 250 };
        public CheckBox chkIncremental = new CheckBox { Text = "Incremental export", AutoSize = true };
        public CheckBox chkAdvanceSettings = new CheckBox { Text = "Advance Settings", AutoSize = true };
        public Button btnAdvanceSettings = new Button { Text = "Advance Settings...", AutoSize = true, Enabled = false };
        public AdvanceSettings m_objAdvanceSettings = new AdvanceSettings();
        /// <summary>
        /// One 16×16 bitmap, built once and shared by every row and every instance; a non-null
        /// Authentication cell is what marks a row ready.
        /// </summary>
        private static readonly Bitmap s_objReady = ReadyMark();

        public ExportToGSuite(DataTable p_dtSelectedFiles, MainForm p_objMainForm)
        {
            MailBoxGridView.Dock = DockStyle.Fill;
            MailBoxGridView.AllowUserToAddRows = false;
            MailBoxGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "FilePath", HeaderText = "PST File", ReadOnly = true, Width = 260 });
            MailBoxGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "Mailbox", HeaderText = "Mailbox", ReadOnly = true });
            MailBoxGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "GSuiteUser", HeaderText = "G Suite Account", Width = 200 });
            MailBoxGridView.Columns.Add(new DataGridViewButtonColumn { Name = "Login", HeaderText = "", Text = "Login" });
            MailBoxGridView.Columns.Add(new DataGridViewImageColumn { Name = "Authentication", HeaderText = "Ready", Width = 50 });
            // Added last but shown at display position 3, right after the account, so the grid
            // reads File, Mailbox, Account, Password, Login, Ready.
            MailBoxGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "Password", HeaderText = "Password", DisplayIndex = 3 });
            MailBoxGridView.CellContentClick += MailBoxGridView_CellContentClick;
            MailBoxGridView.CellFormatting += MailBoxGridView_CellFormatting;

            // Flow breaks after the Advance Settings button and after the mail To picker give
            // three rows: item types and options, mail dates, calendar dates.
            FlowLayoutPanel l_objFilters = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 96 };
            l_objFilters.Controls.AddRange(new Control[] { chkMail, chkCalendar, chkContact, chkIncremental, chkAdvanceSettings, btnAdvanceSettings });
            l_objFilters.SetFlowBreak(btnAdvanceSettings, true);
            l_objFilters.Controls.AddRange(new Control[] { chkEmailDateFilter, dtpEmailFrom, dtpEmailTo });
            l_objFilters.SetFlowBreak(dtpEmailTo, true);
            l_objFilters.Controls.AddRange(new Control[] { chkCalendarDateFilter, dtpCalFrom, dtpCalTo });
            // The button is usable only while the checkbox is ticked; it starts disabled to match
            // the unticked box.
            chkAdvanceSettings.CheckedChanged += (sender, e) => btnAdvanceSettings.Enabled = chkAdvanceSettings.Checked;
            // The checkbox is mirrored into m_IsIncremental, which is what GetFilterOptions reads.
            chkIncremental.CheckedChanged += (sender, e) => m_IsIncremental = chkIncremental.Checked;
            btnAdvanceSettings.Click += btnAdvanceSettings_Click;

            Controls.Add(MailBoxGridView);
            Controls.Add(l_objFilters);
        }

        private static Bitmap ReadyMark()
        {
            // A 12-pixel forest-green disc, inset 2 pixels, on a transparent 16×16 bitmap.
            Bitmap l_objMark = new Bitmap(16, 16);
            using (Graphics l_objGraphics = Graphics.FromImage(l_objMark))
                l_objGraphics.FillEllipse(Brushes.ForestGreen, 2, 2, 12, 12);
            return l_objMark;
        }

        // The password is shown masked.
        private void MailBoxGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the shown text is replaced: "abc" displays as "***" while the cell keeps the
            // real password, which Login and GetSelectedNSFDataTable read. Header calls (row -1)
            // and empty cells are left alone.
            if (e.RowIndex >= 0 && MailBoxGridView.Columns[e.ColumnIndex].Name == "Password" && e.Value != null)
            {
                e.Value = new string('*', e.Value.ToString().Length);
                // Tells the grid the value is final, so it applies no further formatting.
                e.FormattingApplied = true;
            }
        }

        private void MailBoxGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header; only clicks in the Login button column act.
            if (e.RowIndex >= 0 && MailBoxGridView.Columns[e.ColumnIndex].Name == "Login")
                Login(MailBoxGridView.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Takes the row's account and password; the row is ready for the export when both are given.
        /// </summary>
        public void Login(DataGridViewRow p_objRow)
        {
            // Commits an account or password still being typed; otherwise the cells would still
            // hold the old values.
            MailBoxGridView.EndEdit();
            string l_strAccount = Convert.ToString(p_objRow.Cells["GSuiteUser"].Value);
            string l_strPassword = Convert.ToString(p_objRow.Cells["Password"].Value);
            // "a@b" with any non-empty password passes. "a", or an empty password, shows the
            // warning and leaves the mark as it was. No server is contacted here.
            if (string.IsNullOrEmpty(l_strAccount) || !l_strAccount.Contains("@") || string.IsNullOrEmpty(l_strPassword))
            {
                SysUtil.ShowAlert(MessageClass.strAppName, "Please enter the G Suite account and its password.", Choice.OK, IconType.Warning);
                return;
            }
            p_objRow.Cells["Authentication"].Value = s_objReady;
        }

        /// <summary>
        /// The ready rows: file path, G Suite account, password.
        /// </summary>
        public DataTable GetSelectedNSFDataTable()
        {
            DataTable l_objTable = new DataTable();
            // Columns file, account, password, in the order the Rows.Add below fills them.
            l_objTable.Columns.Add("FilePath");
            l_objTable.Columns.Add("GSuiteUser");
            l_objTable.Columns.Add("Password");
            foreach (DataGridViewRow l_objRow in MailBoxGridView.Rows)
            {
                // Rows without the ready mark are left out; with none marked, the table is empty
                // but keeps its three columns.
                if (l_objRow.Cells["Authentication"].Value != null)
                    l_objTable.Rows.Add(l_objRow.Cells["FilePath"].Value, l_objRow.Cells["GSuiteUser"].Value, l_objRow.Cells["Password"].Value);
            }
            return l_objTable;
        }

        private void btnAdvanceSettings_Click(object sender, EventArgs e)
        {
            // Shown modally on the same instance each time; a form closed from ShowDialog is
            // hidden, not disposed, so its choices carry over between openings.
            m_objAdvanceSettings.ShowDialog(this);
        }

        /// <summary>
        /// The panel's choices with the Advance Settings last applied.
        /// </summary>
        public FilterOptions GetFilterOptions()
        {
            AdvanceSettings l_objAdv = m_objAdvanceSettings;
            FilterOptions l_objOptions = new FilterOptions();
            // The basic choices and both date ranges are copied whether or not their date-filter
            // boxes are ticked; the flags tell them apart.
            l_objOptions.MailSelected = chkMail.Checked;
            l_objOptions.CalendarSelected = chkCalendar.Checked;
            l_objOptions.ContactSelected = chkContact.Checked;
            l_objOptions.EmailDateFilter = chkEmailDateFilter.Checked;
            l_objOptions.EmailFrom = dtpEmailFrom.Value;
            l_objOptions.EmailTo = dtpEmailTo.Value;
            l_objOptions.CalendarDateFilter = chkCalendarDateFilter.Checked;
            l_objOptions.CalFrom = dtpCalFrom.Value;
            l_objOptions.CalTo = dtpCalTo.Value;
            l_objOptions.IsIncremental = m_IsIncremental;
            // Records the checkbox alone: ticked with the dialog's ISAdvSettingsSelected false
            // gives AdvanceSettingSelected true but none of the advanced values below.
            l_objOptions.AdvanceSettingSelected = chkAdvanceSettings.Checked;
            // Both must hold; otherwise every advanced field keeps the value a new FilterOptions
            // starts with.
            if (chkAdvanceSettings.Checked && l_objAdv.ISAdvSettingsSelected)
            {
                l_objOptions.ISAdvSettings = true;
                l_objOptions.HTMLFormatting = l_objAdv.IsHTMLFormatting;
                l_objOptions.InetHeader = l_objAdv.IsInternetHeader;
                l_objOptions.RemoveEncryption = l_objAdv.IsRemoveEncryption;
                l_objOptions.AllDocs = l_objAdv.IsAllDocuments;
                l_objOptions.DockLinks = l_objAdv.IsDockLink;
                l_objOptions.SetSMTP = l_objAdv.IsSetSMTP;
                l_objOptions.SMTPFormat = l_objAdv.strSMTPFormat;
                l_objOptions.DomainName = l_objAdv.strDomainName;
                l_objOptions.AddCSV = l_objAdv.ISAddCSV;
                l_objOptions.CSVFilePath = l_objAdv.strCSVFilePath;
                l_objOptions.CSVDictionary = l_objAdv.CSVDictionary;
                l_objOptions.FolderMapping = l_objAdv.IsFolderMapping;
                l_objOptions.objMapFoldDictionary = l_objAdv.objMapFoldDictionary;
                l_objOptions.IsMaintainFoldHierarchy = l_objAdv.m_IsMaintainFoldHierarchy;
                l_objOptions.IsExcludeSentItems = l_objAdv.IsExcludeSentItem;
                l_objOptions.IsExcludeDeletedIem = l_objAdv.IsExcludeDeletedItem;
                l_objOptions.IsExcludeJunkItems = l_objAdv.IsExcludeJunkItem;
                l_objOptions.IsMaxMsgSize = l_objAdv.IsMaxMsgSize;
                l_objOptions.MaxMsgSize = l_objAdv.MaxMsgSize;
                l_objOptions.IsAttachmentFilter = l_objAdv.IsAttachmentFilter;
                l_objOptions.IsMaxAttachmentSize = l_objAdv.IsMaxAttachmentSize;
                l_objOptions.MaxAttachmentSize = l_objAdv.MaxAttachmentSize;
                l_objOptions.IsDetachAttachent = l_objAdv.IsDetachAttachent;
            }
            return l_objOptions;
        }
    }
}
