/*
 * Collects the PST files for a migration, either picked locally or found on network hosts, in a
 * DataTable bound to the grid. AddFiles is the single way rows enter the table, and it skips paths
 * already present. The network search feeds it through AddNetworkFile, which also records each UNC
 * path per host in m_htFilesAndCredentials. btnNext_Click hands a copy of the table and the shared
 * host table to a new SecondStepUserControl and swaps that control into the main window's panel.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using PrinoVex;
using SysFramework.Tools;

namespace MailMigrationWizard.UserControls.AddFileUserControls
{
    /// <summary>
    /// The add-files step: the user adds PST files, or searches network hosts for them, and goes on with Next
    /// to the export step.
    /// </summary>
    public class ExchangeImprotExportCtrl : UserControl
    {
        /// <summary>
        /// Static, so all instances log through one log4net logger named after this class.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("ExchangeImprotExportCtrl");
        private ExchangeImportExport m_objExportType;
        private MainForm m_objMainForm;
        /// <summary>The selected files: file path, mailbox, G Suite account.</summary>
        public DataTable m_dtSelectedFiles = new DataTable();
        /// <summary>Files found on network hosts: host name → ArrayList of UNCFileDetails.</summary>
        public Hashtable m_htFilesAndCredentials = new Hashtable();
        public DataGridView dgvFiles = new DataGridView();
        public Button btnAddFiles = new Button { Text = "Add File(s)...", AutoSize = true };
        public Button btnRemove = new Button { Text = "Remove", AutoSize = true };
        public Button btnNext = new Button { Text = "Next >", AutoSize = true };
        public TextBox txtHosts = new TextBox { Width = 160 }, txtSearchFolder = new TextBox { Width = 140, Text = "C:\\" };
        public TextBox txtUser = new TextBox { Width = 100 }, txtPassword = new TextBox { Width = 100, UseSystemPasswordChar = true }, txtDomain = new TextBox { Width = 100 };
        public Button btnSearch = new Button { Text = "Search network", AutoSize = true };
        public SearchManager m_objSearchManager;

        public ExchangeImprotExportCtrl(ExchangeImportExport p_objExportType, MainForm p_objMainForm)
        {
            m_objExportType = p_objExportType;
            m_objMainForm = p_objMainForm;
            // Column order is file, mailbox, account; AddFiles relies on this order because it
            // adds rows by position.
            m_dtSelectedFiles.Columns.Add(Common.Strings.FileName);
            m_dtSelectedFiles.Columns.Add("Mailbox");
            m_dtSelectedFiles.Columns.Add(Common.Strings.UserSMTP);
            dgvFiles.DataSource = m_dtSelectedFiles;
            dgvFiles.Dock = DockStyle.Fill;
            dgvFiles.AllowUserToAddRows = false;
            dgvFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            FlowLayoutPanel l_objSearch = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            l_objSearch.Controls.AddRange(new Control[] { new Label { Text = "Hosts", AutoSize = true }, txtHosts, new Label { Text = "Folder", AutoSize = true }, txtSearchFolder,
                                                          new Label { Text = "User", AutoSize = true }, txtUser, new Label { Text = "Password", AutoSize = true }, txtPassword,
                                                          new Label { Text = "Domain", AutoSize = true }, txtDomain, btnSearch });
            FlowLayoutPanel l_objButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            l_objButtons.Controls.AddRange(new Control[] { btnAddFiles, btnRemove, btnNext });
            btnAddFiles.Click += btnAddFiles_Click;
            btnRemove.Click += btnRemove_Click;
            btnSearch.Click += btnSearch_Click;
            btnNext.Click += btnNext_Click;

            // Docking is laid out from the last-added control back, so the top and bottom panels
            // take their edges first and the Fill grid, added first, gets the space left between
            // them.
            Controls.Add(dgvFiles);
            Controls.Add(l_objSearch);
            Controls.Add(l_objButtons);
        }

        public void AddFiles(string[] p_strFiles)
        {
            foreach (string l_strFile in p_strFiles)
            {
                // Quotes are doubled for the row filter, so a path like a'b.pst is matched as
                // 'a''b.pst'. A path already listed is skipped, including a repeat within the same
                // batch.
                if (m_dtSelectedFiles.Select("[" + Common.Strings.FileName + "]='" + l_strFile.Replace("'", "''") + "'").Length == 0)
                    m_dtSelectedFiles.Rows.Add(l_strFile, "", "");
            }
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog l_objDialog = new OpenFileDialog { Filter = "Outlook data files (*.pst)|*.pst", Multiselect = true })
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    AddFiles(l_objDialog.FileNames);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The selection is copied first because removing a bound row changes
            // dgvFiles.SelectedRows while it is being walked.
            foreach (DataGridViewRow l_objRow in new ArrayList(dgvFiles.SelectedRows))
                m_dtSelectedFiles.Rows.Remove(((DataRowView)l_objRow.DataBoundItem).Row);
        }

        /// <summary>
        /// Searches the listed hosts' folder for PST files with the given account; each file found is added
        /// as a UNC path.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Requires some host text and a folder with a drive colon, since AddNetworkFile turns
            // that colon into the $ of an admin share.
            if (string.IsNullOrEmpty(txtHosts.Text.Trim()) || !txtSearchFolder.Text.Contains(":"))
            {
                SysUtil.ShowAlert(MessageClass.strAppName, "Please enter the host names and a folder such as C:\\Mail.", Choice.OK, IconType.Warning);
                return;
            }
            // Stays disabled until the search manager raises evntUpdateStatus.
            btnSearch.Enabled = false;
            SearchManager.searchCancelEvt.Reset();
            // Hosts may be separated by commas, semicolons or spaces, and empty parts are dropped:
            // "srv1, srv2;srv3" gives three hosts.
            m_objSearchManager = new SearchManager(new ArrayList(txtHosts.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)),
                                                   txtSearchFolder.Text, txtUser.Text, txtPassword.Text, txtDomain.Text, "pst");
            // The manager's events are marshalled with BeginInvoke, so grid and button changes run
            // on the control's own thread.
            m_objSearchManager.evntUpdateFileUI += (p_strHost, p_strFileName, p_strSize, p_strPath) => BeginInvoke(new MethodInvoker(() => AddNetworkFile(p_strHost, p_strPath)));
            m_objSearchManager.evntUpdateStatus += () => BeginInvoke(new MethodInvoker(() => btnSearch.Enabled = true));
        }

        private void AddNetworkFile(string p_strHost, string p_strPath)
        {
            // Host srv1 and path C:\Mail\a.pst become \\srv1\C$\Mail\a.pst.
            string l_strUNC = "\\\\" + p_strHost + "\\" + p_strPath.Replace(":", "$");
            // Each host gets its own ArrayList of UNCFileDetails, created with its first file.
            if (!m_htFilesAndCredentials.ContainsKey(p_strHost))
                m_htFilesAndCredentials[p_strHost] = new ArrayList();
            ((ArrayList)m_htFilesAndCredentials[p_strHost]).Add(new UNCFileDetails { ModifiedFilePath = l_strUNC });
            AddFiles(new[] { l_strUNC });
        }

        /// <summary>
        /// Puts the export step for the selected files into the main window.
        /// </summary>
        public void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits an edit still open in the grid, so the table holds it before the row
                // count and the copy.
                dgvFiles.EndEdit();
                if (m_dtSelectedFiles.Rows.Count == 0)
                {
                    SysUtil.ShowAlert(MessageClass.strAppName, "Please add atleast one PST file to proceed further.", Choice.OK, IconType.Information);
                    return;
                }
                // The next step gets a copy of the table, so later changes here do not reach it,
                // but it gets the same host table object.
                SecondStepUserControl l_objSecondStep = new SecondStepUserControl(m_objExportType, m_dtSelectedFiles.Copy(), m_objMainForm, m_htFilesAndCredentials);
                l_objSecondStep.Dock = DockStyle.Fill;
                m_objMainForm.m_objSecondStepUsrCntrl = l_objSecondStep;
                // The new step replaces whatever the main panel showed, and the Home button is
                // switched on.
                m_objMainForm.panel_Main.Controls.Clear();
                m_objMainForm.panel_Main.Controls.Add(l_objSecondStep);
                m_objMainForm.HomeToolStripBtn.Enabled = true;
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user stays on this step and sees no message.
                m_objLogFile.Error("ExchangeImprotExportCtrl->btnNext_Click()", ex);
            }
        }
    }
}
