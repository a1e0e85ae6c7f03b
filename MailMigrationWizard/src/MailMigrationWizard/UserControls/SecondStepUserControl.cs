/*
 * Runs the export step of a mail migration wizard. It hosts the option panel for the chosen
 * destination (PST, MBOX, Office 365 or G Suite), checks the options when Export is pressed, and
 * then shows a modal report dialog while StartConversion works through the selected sources on a
 * worker thread. For each source, StartConversion loads a reader and one or two writers through
 * factory classes named in encrypted XML files, and opens the per-file CSV reports. It then scans
 * the source and asks for the items of each folder it collected. The reader's mailbox, folder and
 * item events do the rest: they clean and map folder paths, filter items, hand each item to a
 * writer, and update the counters, the grid (through Invoke) and the reports. The current folder,
 * the folder collection, the counters, and the reader and writer fields are shared by these
 * handlers, the worker, and the dialog's Stop, Pause and Resume handlers; StartResume repeats the
 * per-file work for an interrupted file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml;
using System.Text.RegularExpressions;

using SysFramework.Tools;

using TORTEZA.Reader.Reader2;
using TORTEZA.Reader;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;
using TORTEZA.MailExaminerCommon;
using TORTEZA.ReaderManager;
using TORTEZA.WriterManager;
using TORTEZA.SysMessagingItems;
using MailMigrationWizard.Classes;
using ItemType = MailMigrationWizard.Classes.ItemType;
using log4net;

namespace MailMigrationWizard.UserControls
{
    /// <summary>
    /// One instance serves one export run. Its fields are read and written by the UI thread, which
    /// handles the report dialog's Stop, Pause and Resume events, and by the worker threads running
    /// StartConversion or StartResume. The grid and progress changes are sent back to the dialog's
    /// thread through the delegates declared below.
    /// </summary>
    public class SecondStepUserControl : UserControl
    {        
        /// <summary>
        /// Static log4net logger shared by all instances. Every catch block in the class logs here
        /// with CLASS_NAME and the method name as a prefix, and progress markers are also written
        /// through Error.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("SecondStepUserControl");
        string CLASS_NAME = "SecondStepUserControl";
        MainForm m_objMainForm = null;
        /// <summary>
        /// A constructor builds at most one of these option panels, chosen from the export type,
        /// and leaves the others null. Code that uses a panel first compares m_strExportAS with the
        /// same ExportAS name that created it.
        /// </summary>
        public ExportToPST  m_objExportToPST = null;
        public ExportToOffice365 m_objExportToOffice365 = null;
        public ExportToGSuite m_objExportToGSuite = null;
        public ExportToMBOX m_objExportToMBOX = null;
        /// <summary>
        /// Report dialog for the run. BtnExport_Click creates it, and while it is non-null any
        /// further Export click returns at once; nothing in this class sets it back to null.
        /// </summary>
        ExpReport m_objExpReport = null;
        /// <summary>
        /// Selected sources, one row each. Column 0 is the source path (or the Domino mailbox path)
        /// and is the key used everywhere. Columns 1 and 2 hold the account and password read when
        /// building writers and folder reports.
        /// </summary>
        public DataTable m_objSelNSFDataTable = null;
        /// <summary>
        /// Options read from the active panel when Export is clicked. The reader filter, the size
        /// limits, folder mapping and the item exclusions all come from this object during the run.
        /// </summary>
        FilterOptions m_objFilterOptions = null;
        /// <summary>
        /// Destination of the run: the export type, the writer name used to look up the writer
        /// factory, the destination folder (PST and MBOX only) and the Domino server details.
        /// </summary>
        ExportInfo m_objExportInfo = null;
        //Variable for Export Info for complete Google Apps information.
        ExportInfo m_objExportInfoforGoogleApps = null;

        /// <summary>
        /// Export type, held as the name of an ExportAS value. The branches on export type compare
        /// it with ExportAS.X.ToString(), so it must match those names exactly.
        /// </summary>
        public string m_strExportAS = "";
        public bool m_IsExchVersion2003 = false;

        /// <summary>
        /// Writer built from m_objExportInfo while mail is selected. Notes, journals, tasks and
        /// mails between 5 and 25 MB go through it. It is released and cleared at the end of each
        /// file that is not stopped or paused.
        /// </summary>
        IWriter m_IWriterObj = null;


        /// <summary>
        /// Writer built from m_objExportInfoforGoogleApps. Calendars, contacts, distribution lists,
        /// generic folders and mails up to 5 MB go through it. It has no success handler, so
        /// callers count its results from the AddItem return value.
        /// </summary>
        IWriter m_IWriterObjforGoogleWriter = null;
        
        /// <summary>
        /// Reader for the file being scanned. Pause and the end of each file set it to null, and
        /// StartResume builds a new one only when it is null.
        /// </summary>
        IReader2 m_IReaderObj = null;

        /// <summary>
        /// Folder that is receiving items. eGetFolder sets it, and each item handler points it at
        /// the entry in m_objFolderColl for the item's folder ID. The writer success and failure
        /// handlers read it, so an item whose folder ID is unknown is booked under the last folder
        /// seen.
        /// </summary>
        Folder m_objFolder = null;
        /// <summary>
        /// Per-file item counts shown in the grid. ResetCounter zeroes them before each file is
        /// scanned in StartConversion, and updateFinalProgressbar copies them into the file's row.
        /// </summary>
        int m_iMailCnt = 0;
        int m_iCalCnt = 0;
        int m_iContactCnt = 0;
        int m_iDistListCnt = 0;
        int m_iTaskCnt = 0;
        int m_iJournalCnt = 0;
        int m_iNoteCnt = 0;
        /// <summary>
        /// Name used for the report file names and for removing the mailbox prefix from folder
        /// paths. StartConversion sets it to the full source path and StartResume to the file name;
        /// eGetMailbox overwrites either one with the mailbox name the reader reports.
        /// </summary>
        string m_strMailboxName = "";
        /// <summary>
        /// One-based index of the file StartConversion is processing. updateFinalProgressbar
        /// divides it by the row count for the overall bar, and eGetPercentage uses it as the
        /// number of files started.
        /// </summary>
        int m_iFileCounter = 0;
        /// <summary>
        /// Items written and items failed in the current folder. eFolderItemsCompletion writes both
        /// to the folder report and then sets them back to zero.
        /// </summary>
        int m_iFolderExportCount = 0;
        int m_iFoldFailCount = 0;
        /// <summary>
        /// Source path of the file in progress. Grid updates find the file's row by comparing this
        /// value with the row's FinalRepFilePath cell.
        /// </summary>
        string m_strCurFilePath = "";
        bool m_IsDemoVersion = false;
        /// <summary>
        /// Items seen in the current folder, reset for each folder in eGetFolder and
        /// IterateFolders. In the demo version, the mail, calendar and contact handlers skip every
        /// item after the 25th.
        /// </summary>
        int m_DemoExportCount = 0;
        /// <summary>
        /// Progress state for calculatePercentage: the total number of files, the file index as
        /// counted by IterateFolders, the index seen last, the percentage reached when the previous
        /// file ended, and the latest value.
        /// </summary>
        int m_TotalFileCount = 0;
        int m_CurFileCount = 0;
        int m_PrevFileCount = 0;
        int m_Percentage = 0;
        int m_tempPercentage = 0;
        /// <summary>
        /// Set by Stop and by a full drive. The file loops break on it, and the completion alerts
        /// are skipped.
        /// </summary>
        bool m_ISStopExportProcess = false;
        /// <summary>
        /// Set when the current file's failure CSV is first opened, so AddFailCount tries to create
        /// that file only once per file.
        /// </summary>
        bool m_IsFirstFail = false;
        /// <summary>
        /// Zero means the next network loss shows an alert and pauses the file. UpdateMailBoxStatus
        /// raises it to 1, and the Resume handler sets it back to 0.
        /// </summary>
        int m_IsNetLostCount = 0;
        /// <summary>
        /// Counts the folder paths that needed the final cut to 220 characters. While it is 0,
        /// TrimFolderPath reopens the trim CSV on every call.
        /// </summary>
        int m_trimmedFoledCount = 0;
        
        public string m_DominoServerName = "";
        public string m_DominoClientPassword = "";
        public bool m_ISDominoMailBoxSelected = false;
        string m_Office365AdminUserID = "";
        string m_Office365AdminPassword = "";
        /// <summary>
        /// In the G Suite path, this is column 1 of the current row. It is written as the
        /// destination user of each folder row in the folder export report.
        /// </summary>
        string m_strDestO365UserId = null;
        bool m_ISOffice365UserImpersonation = false; 
        /// <summary>
        /// Pause flag, checked by the file loops and by the percentage handler. After the first
        /// resume, m_IsProcessResumed stays true: IterateFolders stops counting files, and mail
        /// counts are updated without BeginInvoke.
        /// </summary>
        bool m_IsProcessPaused = false;
        bool m_IsProcessResumed = false;
        /// <summary>
        /// Set when no reader could be created and opening the file then failed, after the error
        /// was shown. It is reset for each file, so the final failure alert is skipped only when
        /// this happened to the last file.
        /// </summary>
        bool m_IsFileOpen = false;
        
        ExchangeUserCredentials m_objExchUsrCredentials = null;
        Dictionary<string, Object> m_FilePath_ReaderObj = new Dictionary<string, Object>();
        /// <summary>
        /// Folders of the current file, keyed by folder ID. eGetFolder fills it during Scan and
        /// IterateFolders walks it; it is cleared before each file.
        /// </summary>
        Dictionary<string, Folder> m_objFolderColl = new Dictionary<string, Folder>();
        List<object> m_LstExportReport = new List<object>();

        /// <summary>
        /// Duplicate keys of the contacts seen so far, created on first use by CheckIfExported.
        /// Nothing clears it, so duplicates are found across files as well as within one file.
        /// </summary>
        List<string> m_ExportedContactDT = null;
        /// <summary>
        /// Sum of the Size values of the items written for the current file. StartConversion resets
        /// it for each file, and GetFileSize(string) uses it when no PST file size applies.
        /// </summary>
        long m_lngExportedBytes = 0;

        string m_strCSVPath = "";
        StreamWriter m_objFolderReport = null;
        /// <summary>
        /// Failure CSV of the current file. AddFailCount opens it on the first failure;
        /// CreateFolderReport or the end of StartConversion closes it.
        /// </summary>
        StreamWriter m_objExportReport = null;
        /// <summary>
        /// Copied from the filter options by GetFilterOption. When it is false, eGetFolder removes
        /// the mailbox prefix from every folder path.
        /// </summary>
        public bool m_IsMaintainFoldHierarchy = false;
       

        /// <summary>
        /// Chooses the reader in GetClassNameFromReaderXMLFile. It starts as Exchange_Import, and
        /// only the constructors that take an ExchangeImportExport change it, so runs built by the
        /// other constructors look up the Exchange import reader name.
        /// </summary>
        ExchangeImportExport Export_Type = ExchangeImportExport.Exchange_Import;
        DataTable m_dtSelectedFiles = null;

        /// <summary>
        /// Keyed by the first segment of a source path; each value is a list of UNC file details
        /// that CreateParamForOtherReader walks.
        /// </summary>
        internal Hashtable m_htFilesAndCredentials = new Hashtable();      
        string m_FailReportFilePath = null;
        /// <summary>
        /// Per-file folder and item report. Besides the counts, it answers IsItemImported, which
        /// the item handlers use to skip items it reports as already imported.
        /// </summary>
        FoldExportReport m_objFoldExportReport = null;
        /// <summary>
        /// CSV of the folder paths that TrimFolderPath shortened. eGetMailbox closes it, so each
        /// mailbox starts a new file.
        /// </summary>
        internal System.IO.TextWriter m_objTextTrimFolderWriter = null;

        /// <summary>
        /// Delegates for Control.Invoke and BeginInvoke. Worker-thread code passes the grid and
        /// progress updates below through them, so the controls are changed on the thread that owns
        /// the report dialog.
        /// </summary>
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate int CheckDataGridStatus();
        public delegate void UpdatePercentageDelegate(int m_Percentage);
        public delegate void RemoveRowDelegate(string p_strMailboxName, long p_Seconds);
        public delegate void DisableControlsDelegate();
        public delegate void EnableControlsDelegate();
        public delegate void EnableOkButton();
        public delegate void UpdatePendingRows();
        public delegate void UpdateStoppedRows(string p_MailboxName);
        public delegate void UpdateFinalProgressbar(string p_strMailboxName, long p_Seconds, float p_Size);
        public delegate void UpdateMailDelegate(int MailCnt, string strMailboxName);
        public delegate void UpdateCalDelegate(int p_CalCnt, string p_strMailboxName);
        public delegate void UpdateContactDelegate(int p_ContactCnt, string p_strMailboxName);
        public delegate void UpdateTaskDelegate(int p_TaskCnt, string p_strMailboxName);
        public delegate void UpdateJournalDelegate(int p_JournalCnt, string p_strMailboxName);
        public delegate void UpdateNoteDelegate(int p_Note, string p_strMailboxName);
        public delegate void UpdatedPercentage(int p_Percent);
        
        /// <summary>
        /// Builds only the layout; no options panel or main form is attached.
        /// </summary>
        public SecondStepUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Attaches the main form without any options panel; the empty catch only guards the field
        /// assignment.
        /// </summary>
        public SecondStepUserControl(MainForm P_objMainForm)
        {            
            InitializeComponent();
            this.DoubleBuffered = true;

            try
            {
                m_objMainForm = P_objMainForm;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the options panel for PST, OFFICE365 or MBOX into PanelMiddle. EXCHANGE gets no
        /// panel here, and G Suite is not handled; those runs use the constructor that takes an
        /// ExchangeImportExport. Exceptions are logged and leave the panel unset.
        /// </summary>
        public SecondStepUserControl(MainForm P_objMainForm, ExportOptions p_ExportType, DataTable p_objSelNSFDataTable, string p_DominoServerName, string p_DomnioClientPassword, bool p_IsDemoVersion, bool p_ISDominoMailBoxSelected)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            m_objMainForm = P_objMainForm;
            m_objSelNSFDataTable = p_objSelNSFDataTable;
            m_strExportAS = p_ExportType.m_ExportType;
            // This overload always treats the Exchange target as a version other than 2003.
            m_IsExchVersion2003 = false;
            m_DominoServerName = p_DominoServerName;
            m_DominoClientPassword = p_DomnioClientPassword;
            m_IsDemoVersion = p_IsDemoVersion;
            m_ISDominoMailBoxSelected = p_ISDominoMailBoxSelected;

            try
            {
                // Each panel is told whether Domino mailboxes were selected before it is docked.
                // Controls.Clear first removes whatever PanelMiddle held.
                if (m_strExportAS == ExportAS.PST.ToString())
                {
                    m_objExportToPST = new ExportToPST();
                    m_objExportToPST.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
                    m_objExportToPST.Dock = DockStyle.Fill;
                    PanelMiddle.Controls.Clear();
                    PanelMiddle.Controls.Add(m_objExportToPST); 
                }
                if (m_strExportAS == ExportAS.EXCHANGE.ToString())
                {
                }
                if (m_strExportAS == ExportAS.OFFICE365.ToString())
                {
                    m_objExportToOffice365 = new ExportToOffice365(m_objSelNSFDataTable);
                    m_objExportToOffice365.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
                    m_objExportToOffice365.Dock = DockStyle.Fill;
                    PanelMiddle.Controls.Clear();
                    PanelMiddle.Controls.Add(m_objExportToOffice365);                
                }
                if (m_strExportAS == ExportAS.MBOX.ToString())
                {
                    m_objExportToMBOX = new ExportToMBOX();
                    m_objExportToMBOX.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
                    m_objExportToMBOX.Dock = DockStyle.Fill;
                    PanelMiddle.Controls.Clear();
                    PanelMiddle.Controls.Add(m_objExportToMBOX);
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME+"->SecondStepUserControl()", e);
            }
        }       
        
        #region for 2003 Exchange Conversion

        /// <summary>
        /// Same as the previous constructor, but the Exchange 2003 flag comes from the caller.
        /// There is no MBOX branch, so no panel is built for MBOX here.
        /// </summary>
        public SecondStepUserControl(MainForm P_objMainForm, ExportOptions p_ExportType, DataTable p_objSelNSFDataTable, string p_DominoServerName, string p_DomnioClientPassword, bool p_IsDemoVersion, bool p_ISDominoMailBoxSelected, bool p_IsExch2003)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            m_objMainForm = P_objMainForm;
            m_objSelNSFDataTable = p_objSelNSFDataTable;
            m_strExportAS = p_ExportType.m_ExportType;
            m_IsExchVersion2003 = p_IsExch2003;
            m_DominoServerName = p_DominoServerName;
            m_DominoClientPassword = p_DomnioClientPassword;
            m_IsDemoVersion = p_IsDemoVersion;
            m_ISDominoMailBoxSelected = p_ISDominoMailBoxSelected;

            try
            {
                if (m_strExportAS == ExportAS.PST.ToString())
                {
                    m_objExportToPST = new ExportToPST();
                    m_objExportToPST.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
                    m_objExportToPST.Dock = DockStyle.Fill;
                    PanelMiddle.Controls.Clear();
                    PanelMiddle.Controls.Add(m_objExportToPST);
                }
                if (m_strExportAS == ExportAS.EXCHANGE.ToString())
                {
                }
                if (m_strExportAS == ExportAS.OFFICE365.ToString())
                {
                    m_objExportToOffice365 = new ExportToOffice365(m_objSelNSFDataTable);
                    m_objExportToOffice365.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
                    m_objExportToOffice365.Dock = DockStyle.Fill;
                    PanelMiddle.Controls.Clear();
                    PanelMiddle.Controls.Add(m_objExportToOffice365);
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + "->SecondStepUserControl()", e);
            }
        }
        #endregion
        
        /// <summary>
        /// Sets only the export type, before InitializeComponent; no panel or main form is
        /// attached.
        /// </summary>
        public SecondStepUserControl(ExchangeImportExport Export_Type)
        {            
            this.Export_Type = Export_Type;
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for Exchange import and for G Suite. m_strExportAS is set from the type, but
        /// the ExportToGSuite panel is built in both cases and filled with the selected files.
        /// m_ISDominoMailBoxSelected is still false at this point.
        /// </summary>
        public SecondStepUserControl(ExchangeImportExport Export_Type, DataTable p_dtSelectedFiles, MainForm m_objMainForm, Hashtable p_htFilesAndCredentials)
        {
            this.Export_Type = Export_Type;
            m_dtSelectedFiles = p_dtSelectedFiles;
            m_htFilesAndCredentials = p_htFilesAndCredentials;
            if (Export_Type == ExchangeImportExport.Exchange_Import)
                m_strExportAS = ExportAS.EXCHANGE.ToString();
            else if (Export_Type == ExchangeImportExport.GSuite)
                m_strExportAS = ExportAS.GSuite.ToString();

            // The parameter has the same name as the field, so the field is assigned through this.
            // The demo flag is read from the main form just before that.
            m_IsDemoVersion = m_objMainForm.m_IsDemoVersion;            
            this.m_objMainForm = m_objMainForm;
            InitializeComponent();

            m_objExportToGSuite = new ExportToGSuite(m_dtSelectedFiles, m_objMainForm);
            m_objExportToGSuite.Dock = DockStyle.Fill;
            m_objExportToGSuite.m_IsDominoMailBoxSelected = m_ISDominoMailBoxSelected;
            PanelMiddle.Controls.Clear();
            PanelMiddle.Controls.Add(m_objExportToGSuite);
           
            //Calling Method to insert Selected Files to Grid.
            insertFilesToGrid(m_dtSelectedFiles);
            // The grid is enabled only after all rows have been added.
            m_objExportToGSuite.MailBoxGridView.Enabled = true;
        }

        /// <summary>
        /// Adds one grid row per table row. Column 0 is always kept; the mailbox and SMTP values
        /// come from columns 1 and 2, with Login in the fourth cell and null in the fifth. Errors
        /// are logged, and the rows added so far remain.
        /// </summary>
        private void insertFilesToGrid(DataTable m_dtSelectedFiles)
        {
            try
            {
                //Changing Default Style of Grox - Bug DNSF-4888
                m_objExportToGSuite.MailBoxGridView.Columns["Authentication"].DefaultCellStyle.DataSourceNullValue = null;
                m_objExportToGSuite.MailBoxGridView.Columns["Authentication"].DefaultCellStyle.NullValue = null;
                // Lets the form process pending messages after the style change, before the rows
                // are added.
                Application.DoEvents();

                if (m_dtSelectedFiles != null && m_dtSelectedFiles.Rows.Count > 0)
                {
                    foreach (DataRow dr in m_dtSelectedFiles.Rows)
                    {
                        // Both values must be present and neither may equal its header text. For
                        // example, (x.pst, box, user) keeps both values. (x.pst, box, empty) takes
                        // the next branch and keeps only box. (x.pst, Mailbox, UserSMTP) falls to
                        // the last branch, which blanks both.
                        if (!string.IsNullOrEmpty(dr[1].ToString()) && !string.IsNullOrEmpty(dr[2].ToString()) && dr[1].ToString() != "Mailbox" && dr[2].ToString() != "UserSMTP")
                        {
                            m_objExportToGSuite.MailBoxGridView.Rows.Add(dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), "Login", null);
                        }
                        else if (!string.IsNullOrEmpty(dr[1].ToString()) && string.IsNullOrEmpty(dr[2].ToString()) && dr[1].ToString() != "Mailbox" && dr[2].ToString() != "UserSMTP")
                        {
                            m_objExportToGSuite.MailBoxGridView.Rows.Add(dr[0].ToString(), dr[1].ToString(), "", "Login", null);
                        }
                        else
                        {
                            m_objExportToGSuite.MailBoxGridView.Rows.Add(dr[0].ToString(), "", "", "Login", null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + "->insertFilesToGrid(): ", e);
            }
        }

        private void SecondStepUserControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the key combination to an action name through the main form's shortcut table; a key
        /// not in the table does nothing. The method returns false without calling the base, so the
        /// key is never reported as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string str_keydata = "";
            // An absent key leaves the empty string, and ToLower below makes the action names
            // case-insensitive.
            if (m_objMainForm.m_dictShortcutKeys.ContainsKey((int)keyData))
            {
                m_objMainForm.m_dictShortcutKeys.TryGetValue((int)keyData, out str_keydata);
            }
            switch (str_keydata.ToLower())
            {
                case "help":
                    if (m_objMainForm.HelpToolStripBtn.Enabled == true)
                    {
                        m_objMainForm.HelpToolStripBtn_Click(m_objMainForm.HelpToolStripBtn, new EventArgs());
                    }
                    break;
                case "previous":
                    // The shortcuts call the click handlers directly, so they go through the same
                    // checks as the buttons.
                    btnPrevious_Click(null, null);
                    break;
                case "export":
                    BtnExport_Click(null, null);
                    break;
                default:
                    break;
            }
            return false;
        }

        #region Button Clicks
        /// <summary>
        /// Goes back to the first step. It empties the main panel, shows the step-one image and
        /// disables Home. It then adds the earlier step control, reusing the one cached on the main
        /// form or creating and caching a new one.
        /// </summary>
        public void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                m_objMainForm.panel_Main.Controls.Clear();
                m_objMainForm.panel_Step.BackgroundImage = MailMigrationWizard.Properties.Resources.Step_PST1;
                m_objMainForm.HomeToolStripBtn.Enabled = false;

                // G Suite runs came from the import/export control; every other type came from
                // FirstStepUsrCntrl.
                if (m_objMainForm.Export_Type == ExchangeImportExport.GSuite)
                {
                    if (m_objMainForm.m_objExchangeImpExpCtrl != null)
                    {
                        m_objMainForm.panel_Main.Controls.Add(m_objMainForm.m_objExchangeImpExpCtrl);
                    }
                    else
                    {
                        m_objMainForm.m_objExchangeImpExpCtrl = new MailMigrationWizard.UserControls.AddFileUserControls.ExchangeImprotExportCtrl(m_objMainForm.Export_Type, m_objMainForm);
                        m_objMainForm.m_objExchangeImpExpCtrl.Dock = DockStyle.Fill;
                        m_objMainForm.panel_Main.Controls.Add(m_objMainForm.m_objExchangeImpExpCtrl);
                    }
                }
                else
                {
                    if (m_objMainForm.m_objFirstStepUsrCntrl != null)
                    {
                        m_objMainForm.panel_Main.Controls.Add(m_objMainForm.m_objFirstStepUsrCntrl);
                    }
                    else
                    {
                        m_objMainForm.m_objFirstStepUsrCntrl = new FirstStepUsrCntrl(m_objMainForm, m_IsDemoVersion);
                        m_objMainForm.m_objFirstStepUsrCntrl.Dock = DockStyle.Fill;
                        m_objMainForm.panel_Main.Controls.Add(m_objMainForm.m_objFirstStepUsrCntrl);
                    }
                }
            }
            catch (Exception p_objExp)
            {
                m_objLogFile.Error(CLASS_NAME + "->btnPrevious_Click(): ", p_objExp);
            }
        }

        /// <summary>
        /// Checks the options, then starts the export. The checks run in order, and each failure
        /// shows an alert and returns. Only after all of them pass are the report dialog built, the
        /// rows added and the main form disabled; StartConversion then runs on a worker thread
        /// while the dialog is shown modally.
        /// </summary>
        public void BtnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // A report dialog already exists for this control, so the click is ignored.
                if (m_objExpReport != null)
                {
                    return;
                }

                InitialiseFilterOptions();
                // No panel supplied options, so nothing is checked or started.
                if (m_objFilterOptions == null) return;
                if (!m_objFilterOptions.MailSelected && !m_objFilterOptions.ContactSelected && !m_objFilterOptions.CalendarSelected
                    && !m_objFilterOptions.TaskSelected && !m_objFilterOptions.JournalSelected && !m_objFilterOptions.NoteSelected)
                {
                    SysUtil.ShowAlert(MessageClass.strAppName, "Please select atleast one category to proceed further.", Choice.OK, IconType.Information);
                    return;
                }

                if (m_strExportAS == ExportAS.PST.ToString())
                {
                    // The PST panel built for this type supplies the path. The path must be set,
                    // and the directory must exist.
                    if (String.IsNullOrEmpty(m_objExportToPST.DestPath))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please select valid destination path.", Choice.OK, IconType.Information);
                        return;
                    }

                    if (!Directory.Exists(m_objExportToPST.DestPath))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please select valid destination path."+"\""+m_objExportToPST.DestPath+"\" does not exist.", Choice.OK, IconType.Information);
                        return;
                    }

                    // With split turned on, a limit of 0 would give a size limit of 0 bytes in
                    // StartConversion, so it is refused here.
                    if (m_objFilterOptions.ISSplitPST && m_objFilterOptions.Splitlimit == 0)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please enter value for split option.", Choice.OK, IconType.Information);
                        return;
                    }
                }

                if (m_strExportAS == ExportAS.MBOX.ToString())
                {
                    if (String.IsNullOrEmpty(m_objExportToMBOX.DestPath))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please select valid destination path.", Choice.OK, IconType.Information);
                        return;
                    }

                    if (!Directory.Exists(m_objExportToMBOX.DestPath))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please select valid destination path."+"\""+m_objExportToMBOX.DestPath+"\" does not exist.", Choice.OK, IconType.Information);
                        return;
                    }                    
                }
                // Disk check for file outputs, skipped in the demo; both sides are in GB. For
                // example, sources of 1.5 and 0.5 GB give 2.0, AllDocs doubles that to 4.0, and
                // 3.9 GB free stops the export. A failed free-space lookup returns 0, which also
                // stops it.
                if (m_strExportAS == ExportAS.MBOX.ToString() || m_strExportAS == ExportAS.PST.ToString())
                {
                    if (!m_IsDemoVersion)
                    {
                        double m_dblInputSize = GetFileSize();
                        //IF ALL DOCS SELECTED
                        if (m_objFilterOptions.AllDocs)
                            m_dblInputSize = m_dblInputSize * 2;
                        double m_dblFreeSpace = 0;
                        if (m_strExportAS == ExportAS.MBOX.ToString())
                            m_dblFreeSpace = GetFreeSpace(m_objExportToMBOX.DestPath);
                        else
                            m_dblFreeSpace = GetFreeSpace(m_objExportToPST.DestPath);
                        
                        if (m_dblInputSize >= m_dblFreeSpace)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Selected destination is having low disk space. Kindly clear some space to continue export process.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                }

                // Both infos are created fresh on each click. The second one is filled only for G
                // Suite, where it names the second writer.
                m_objExportInfo = new ExportInfo();
                m_objExportInfoforGoogleApps = new ExportInfo();
                if (m_objFilterOptions != null)
                {
                    // Date ranges are checked only where their filter is on. Both ends must be set
                    // and From must not be after To, comparing dates only, so From 14:00 and To
                    // 09:00 on the same day pass. Email and calendar ranges need their category
                    // selected; task and journal ranges are checked whenever their filter is on.
                    if (m_objFilterOptions.MailSelected && m_objFilterOptions.EmailDateFilter)
                    {
                        if (m_objFilterOptions.EmailFrom == DateTime.MinValue || m_objFilterOptions.EmailTo == DateTime.MinValue || m_objFilterOptions.EmailFrom.Date > m_objFilterOptions.EmailTo.Date)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Email Filter is not applied. Please check the Filter Dates.", Choice.OK, IconType.Warning);
                            return;
                        } 
                    }
                    if (m_objFilterOptions.CalendarSelected && m_objFilterOptions.CalendarDateFilter)
                    {
                        if (m_objFilterOptions.CalFrom == DateTime.MinValue || m_objFilterOptions.CalTo == DateTime.MinValue || m_objFilterOptions.CalFrom.Date > m_objFilterOptions.CalTo.Date)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Calendar Filter is not applied. Please check the Filter Dates.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                    if (m_objFilterOptions.TaskDateFilter)
                    {
                        if (m_objFilterOptions.TaskFrom == DateTime.MinValue || m_objFilterOptions.TaskTo == DateTime.MinValue || m_objFilterOptions.TaskFrom.Date > m_objFilterOptions.TaskTo.Date)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Task Filter is not applied. Please check the Filter Dates.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                    if (m_objFilterOptions.JournalDateFilter)
                    {
                        if (m_objFilterOptions.JournalFrom == DateTime.MinValue || m_objFilterOptions.JournalTo == DateTime.MinValue || m_objFilterOptions.JournalFrom.Date > m_objFilterOptions.JournalTo.Date)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Journal Filter is not applied. Please check the Filter Dates.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                    // Excluding duplicate contacts needs at least one field, because the duplicate
                    // key is built from the chosen fields.
                    if (m_objFilterOptions.ContactSelected && m_objFilterOptions.IsExcludDupContacts)
                    {
                        if (m_objFilterOptions.DupContactFields.Count == 0)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Select atleast one duplicate contacts property to proceed further.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                    // If advanced settings are selected but were never applied in the panel, the
                    // export is blocked.
                    if (m_objFilterOptions.AdvanceSettingSelected)
                    {
                        if (!m_objFilterOptions.ISAdvSettings)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Advance setting is not applied. Please set advance setting to proceed further.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }

                }

                // Fills in the destination and the writer name for each type. The writer name is
                // the key looked up in the writer XML.
                if (m_strExportAS == ExportAS.PST.ToString())
                {
                    m_objExportInfo.DestFolderPath = m_objExportToPST.DestPath;
                    m_objExportInfo.ExpAs = ExportAS.PST;
                    m_objExportInfo.WriterName = WriterNames.PSTWriter;
                }
                if (m_strExportAS == ExportAS.MBOX.ToString())
                {
                    m_objExportInfo.DestFolderPath = m_objExportToMBOX.DestPath;
                    m_objExportInfo.ExpAs = ExportAS.MBOX;
                    m_objExportInfo.WriterName = WriterNames.MBOXWriter;
                }
                if (m_strExportAS == ExportAS.EXCHANGE.ToString())
                {
                    m_objExportInfo.ExpAs = ExportAS.EXCHANGE;
                    m_objExportInfo.WriterName = WriterNames.EXCHANGEWriter;

                    // Exchange runs need the table the caller supplied. A null table and an empty
                    // one are refused with different messages.
                    if (m_objSelNSFDataTable == null)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName ,"The Admin Credentials and IP Address are not submitted.", Choice.OK, IconType.Information);
                        return;
                    }
                    if (m_objSelNSFDataTable.Rows.Count == 0)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Please enter the exchange mailbox name corresponding to each file.", Choice.OK, IconType.Information);
                        return;
                    }
                }
                if (m_strExportAS == ExportAS.OFFICE365.ToString())
                {
                    m_objExportInfo.ExpAs = ExportAS.OFFICE365;
                    m_objExportInfo.WriterName = WriterNames.Office365Writer;
                    // For Office 365, the table is read again from the panel at this point and
                    // replaces the one the constructor received. The impersonation flag and the
                    // admin credentials are read along with it.
                    m_objSelNSFDataTable = m_objExportToOffice365.GetSelectedNSFDataTable();

                    m_ISOffice365UserImpersonation = m_objExportToOffice365.m_ISOffice365UserImpersonation;
                    m_Office365AdminUserID = m_objExportToOffice365.m_Office365AdminUserID;
                    m_Office365AdminPassword = m_objExportToOffice365.m_Office365AdminPassword;
                   
                    if (m_objSelNSFDataTable.Rows.Count == 0)
                    {
                        string m_strNoUsernameSubmittedMsg = "Please enter the office 365 user ID and password corresponding to each NSF.";

                        // With impersonation only user IDs are expected, so the message does not
                        // ask for passwords.
                        if (m_ISOffice365UserImpersonation)
                            m_strNoUsernameSubmittedMsg = "Please enter the office 365 user ID corresponding to each NSF.";

                        SysUtil.ShowAlert(MessageClass.strAppName, m_strNoUsernameSubmittedMsg, Choice.OK, IconType.Information);
                        
                        return;
                    }                    
                }

                if (m_strExportAS == ExportAS.GSuite.ToString())
                { 
                    // Mail goes through the IMAP writer; the second info names the writer for the
                    // other item types and for small mails.
                    m_objExportInfo.ExpAs = ExportAS.GSuite;
                    m_objExportInfo.WriterName = WriterNames.IMAPWriter;
                    //Additonal Information for Admin Level Users to default the users mailbox 
                    m_objExportInfoforGoogleApps.ExpAs = ExportAS.GSuite;
                    m_objExportInfoforGoogleApps.WriterName = WriterNames.GoogleApps;

                    
                    //Appending DataTables Information for G Suite to get Selected Additional Information.
                    try
                    {
                        // The table is read again from the panel, and only authenticated users
                        // count. Any exception from the panel is swallowed, and the export
                        // continues with the table as it was.
                        m_objSelNSFDataTable = m_objExportToGSuite.GetSelectedNSFDataTable();
                        if (!(m_objSelNSFDataTable.Rows.Count > 0))
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Please authenticate atleast one G Suite user to proceed further.", Choice.OK, IconType.Warning);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // Remove Encryption needs room on the drive holding the executing assembly, where
                // StartConversion later deletes the EncryptFolderName directory. The total input
                // size in GB must be below the free space there; an exception during this check is
                // only logged.
                if (m_objFilterOptions.RemoveEncryption)
                {
                    try
                    {
                        double m_dblInputSize = GetFileSize();
                        String m_Path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        double m_dblFreeSpace = GetFreeSpace(m_Path);

                        if (m_dblInputSize >= m_dblFreeSpace)
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Application installation path is having low disk Space for Remove Encryption option. Kindly clear some space to continue export process.", Choice.OK, IconType.Warning);
                            return;
                        }

                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(CLASS_NAME + "->BtnExport_Click()", ex);
                    }
                }

                // The filter options and the Domino details travel with the export info to the
                // writers and to the NSF reader parameters.
                m_objExportInfo.ExportFilterOptions = m_objFilterOptions;

                m_objExportInfo.DominoServerName = m_DominoServerName;
                m_objExportInfo.DominoClientPassword = m_DominoClientPassword;

                // The report dialog receives this control, and its Stop, Pause and Resume events
                // come back to the handlers below.
                m_objExpReport = new ExpReport(this, m_objMainForm);
                m_objExpReport.eveStopExportProcess += new ExpReport.StopExportProcess(m_objExpReport_eveStopExportProcess);
                m_objExpReport.evePauseExportProcess += new ExpReport.PauseExportProcess(m_objExpReport_evePauseExportProcess);
                m_objExpReport.eveResumeExportProcess += new ExpReport.ResumeExportProcess(m_objExpReport_eveResumeExportProcess);
                
                // While the run is going, only Cancel is visible; enableOkButton reverses this
                // when the run finishes.
                m_objExpReport.btnCancel.Visible = true;
                m_objExpReport.btnExport.Visible = false;
                m_objExpReport.btnOk.Enabled = false;

                Application.DoEvents();

                foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                {
                    if (!m_ISDominoMailBoxSelected)
                    {
                        m_objExpReport.dtGrdVwFinalReport.Rows.Add(dr[0].ToString(), dr[1].ToString(), 0, 0, 0, 0, 0, 0, 0, 0, 0, "Pending");
                    }
                    else
                    {
                        string fullname = dr[0].ToString();
                        string m_strMailboxNameOnly = fullname.Substring(fullname.LastIndexOf('\\') + 1);
                        m_objExpReport.dtGrdVwFinalReport.Rows.Add(m_strMailboxNameOnly, fullname, 0, 0, 0, 0, 0, 0, 0, "Pending");
                    }

                }
                Application.DoEvents();

                if (m_strExportAS == ExportAS.GSuite.ToString())
                    m_objMainForm.panel_Step.BackgroundImage = MailMigrationWizard.Properties.Resources.Step_PST3;
                else
                    m_objMainForm.panel_Step.BackgroundImage = MailMigrationWizard.Properties.Resources.Step_PST3;

                m_objMainForm.Enabled = false;
                // The report's handle is made here, so the conversion thread can Invoke on it
                // before ShowDialog shows it.
                IntPtr m_hExpReport = m_objExpReport.Handle;
                // StartConversion runs on its own thread. ShowDialog below runs a modal message
                // loop on the UI thread, and that loop processes the worker's Invoke calls.
                // Exceptions thrown inside the worker do not reach the catch here.
                Thread m_trdConversion = new Thread(new ThreadStart(StartConversion));
                m_trdConversion.Start();

                m_objExpReport.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->BtnExport_Click()", ex);
            }
        }

        private void m_objExpReport_eveStopProcessTaskBar(string p_PSTName)
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_objExpReport_eveStopProcessTaskBar()", ex);
            }
        }

        /// <summary>
        /// Handles Resume from the report dialog. Without a network, the loss counter is reset so
        /// that UpdateMailBoxStatus alerts again and marks the file for Resume. Otherwise the flags
        /// switch to resumed, and incremental mode is forced on so the handlers skip items already
        /// recorded as imported; StartResume then runs on a new thread.
        /// </summary>
        private void m_objExpReport_eveResumeExportProcess(string p_PSTName)
        {
            try
            {
                if (!isInternetConnectionAvailable())
                {
                    m_IsNetLostCount = 0;
                    UpdateMailBoxStatus(m_strMailboxName, false);
                    return;
                }

                m_IsNetLostCount = 0;
                m_IsProcessPaused = false;
                m_IsProcessResumed = true;
                m_objFilterOptions.IsIncremental = true;
                // StartResume finds the unfinished file from the grid itself, so the path passed
                // in is never read.
                Thread m_trdResume = new Thread(delegate()
                {
                    StartResume(p_PSTName);
                });

                m_trdResume.Start();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_objExpReport_eveResumeExportProcess()", ex);
            }
        }

        /// <summary>
        /// Builds both G Suite writers for the resumed file. It looks up the two factories in the
        /// writer XML and takes the credentials from the last table row whose column 0 equals the
        /// path. It fills the IMAP and Google parameters the same way StartConversion does.
        /// Exceptions are swallowed and leave the writer fields as they were.
        /// </summary>
        private void GetWriterObject(string p_PSTFilePath)
        {
            string m_WriterClassName = "";
            string m_WriterDLLName = "";
            string m_GAppsClassName = "";
            string m_GAppsDLLName = "";
            string m_fullPathGApps = "";
            string m_fullPath = "";
            Object[] m_objCreateWriterParams = new Object[1];
            Object[] m_objCreateWriterParamsGapps = new Object[1];
            WriterManager lobjWriterManager = new WriterManager();

            try
            {
                string m_strAdminId = null;
                string m_strAdminPwd = null;
                foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                {
                    if (dr[0].ToString() == p_PSTFilePath)
                    {
                        m_strAdminId = dr[1].ToString();
                        m_strAdminPwd = dr[2].ToString();
                    }
                }

                GetClassNameFromWriterXMLFile(m_objExportInfo.WriterName, out m_WriterClassName, out m_WriterDLLName, "");
                // The factory DLLs are loaded from the directory of the executing assembly.
                m_fullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_WriterDLLName;


                GetClassNameFromWriterXMLFile(m_objExportInfoforGoogleApps.WriterName, out m_GAppsClassName, out m_GAppsDLLName, "");
                m_fullPathGApps = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_GAppsDLLName;

                CreateMailboxWriterParams  objmailboxwriterparamsIMAP = new CreateMailboxWriterParams();
                CreateMailboxWriterParams objmailboxwriterparamsGapps = new CreateMailboxWriterParams();
                objmailboxwriterparamsIMAP.userInfo = new GenericUserInfo();
                objmailboxwriterparamsIMAP.tempPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";
                objmailboxwriterparamsGapps.tempPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";
                objmailboxwriterparamsIMAP.UserAdmin = new Credentials(m_strAdminId, m_strAdminPwd);
                objmailboxwriterparamsIMAP.IMAPServerName = "imap.gmail.com";
                // Port 993 is the standard IMAP-over-TLS port.
                objmailboxwriterparamsIMAP.PortNumber = 993;
                objmailboxwriterparamsIMAP.IsImapCommands = false;

                objmailboxwriterparamsGapps.UserId = m_strAdminId;
                objmailboxwriterparamsGapps.tokenPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "//Token";
                objmailboxwriterparamsGapps.AdminId = null;
                objmailboxwriterparamsGapps.userInfo = new GenericUserInfo { };
                objmailboxwriterparamsGapps.IsImapCommands = false;

                m_objCreateWriterParams[0] = objmailboxwriterparamsIMAP;
                m_objCreateWriterParamsGapps[0] = objmailboxwriterparamsGapps;

                // GetWriterObj fills m_IWriterObj while it is null and mail is selected, and the
                // other field otherwise, so the IMAP writer must be requested first. Without mail,
                // only the second writer is built.
                if (m_objFilterOptions.MailSelected)
                {
                    GetWriterObj(m_objExportInfo, m_WriterClassName, m_fullPath, lobjWriterManager, m_objCreateWriterParams);
                
                    GetWriterObj(m_objExportInfoforGoogleApps, m_GAppsClassName, m_fullPathGApps, lobjWriterManager, m_objCreateWriterParamsGapps);
                }
                else
                {
                    GetWriterObj(m_objExportInfoforGoogleApps, m_GAppsClassName, m_fullPathGApps, lobjWriterManager, m_objCreateWriterParamsGapps);
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Builds a reader for one path through the factory named in the reader XML, always with
        /// the non-NSF parameters. It uses the last row whose column 0 equals the path. Exceptions
        /// are swallowed and leave m_IReaderObj unchanged.
        /// </summary>
        private void GetReaderObject(string p_PSTName)
        {
            string m_strReaderClassName = null;
            string m_strReaderDLLName = null;
            string m_strFullPath = null;
            CreateParam m_objCreateParam = null;
            object[] m_objParams = null;
            try
            {
                ReaderManager lobjReaderManager = new ReaderManager();
                GetClassNameFromReaderXMLFile(out  m_strReaderClassName, out m_strReaderDLLName);
                m_strFullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_strReaderDLLName;

                DataRow m_DRow = null;
                foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                {
                    if (dr[0].ToString() == p_PSTName)
                    {
                        m_DRow = dr;
                    }
                }
                m_objParams = CreateParamForOtherReader(ref m_objCreateParam, ref p_PSTName, m_DRow);

                m_IReaderObj = (IReader2)lobjReaderManager.GetReader(m_strFullPath, m_strReaderClassName, m_objParams);
            }
            catch (Exception ex)
            { }
        }
        
        /// <summary>
        /// Resumes an interrupted run on a worker thread. After releasing both writers, it walks
        /// the table. For each file it looks up the grid row and builds a new reader and new
        /// writers where they are missing. It then scans again in incremental mode, so items
        /// already written are skipped, updates the row, and checks whether every row is finished.
        /// </summary>
        private void StartResume(object obj)
        {
            float m_size = 0;
            Stopwatch m_StopWatch = null;            
            try
            {
                // Both writers left by the paused run are released and cleared so that
                // GetWriterObject creates new ones for the resumed file.
                if (m_IWriterObjforGoogleWriter != null)
                    m_IWriterObjforGoogleWriter.Release();
                if (m_IWriterObj != null)
                    m_IWriterObj.Release();
                m_IWriterObjforGoogleWriter = null;
                m_IWriterObj = null;
                // For each table row, m_strPstName becomes that row's path only if a grid row
                // whose path cell contains it is not yet Completed; otherwise it stays null. The
                // continue only moves on to the next grid row.
                foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                {
                    string m_strPstName = null;
                    foreach (DataGridViewRow dref in m_objExpReport.dtGrdVwFinalReport.Rows)
                    {
                        if (dref.Cells["FinalRepFilePath"].Value.ToString().Contains(dr[0].ToString()))
                        {
                            if (dref.Cells["FinalReportStatus"].Value.ToString() != "Completed")
                            {
                                m_strPstName = dr[0].ToString();
                            }
                            continue;
                        }
                    }
                    // Timing restarts for each file, for the duration shown in the grid.
                    m_StopWatch = new Stopwatch();
                    m_StopWatch.Start();
                    // Pause cleared the reader, so a new one is built for the resumed path.
                    if (m_IReaderObj == null)
                    {
                        GetReaderObject(m_strPstName);
                    }
                    // The mail writer is released after each file, so it is built again for the next.
                    if (m_IWriterObjforGoogleWriter == null || (m_IWriterObj == null && m_objFilterOptions.MailSelected))
                    {
                        GetWriterObject(m_strPstName);
                    }

                    m_objLogFile.Error(CLASS_NAME + "->StartResume() =>Scan()======================= Resume 1 ======================");
                    if (m_IReaderObj != null)
                    {
                        RegisterReaderEvents(m_IReaderObj);
                        TORTEZA.MailExaminerCommon.ScanParams objmailparams = new TORTEZA.MailExaminerCommon.ScanParams();
                        objmailparams.m_objScanType = TORTEZA.MailExaminerCommon.ScanType.COMPLETEFILE;
                        objmailparams.m_objMode = TORTEZA.MailExaminerCommon.Mode.RECOVERD;

                        TORTEZA.MailExaminerCommon.CheckItemType objType = new TORTEZA.MailExaminerCommon.CheckItemType();
                        objType.bChkAll = true;
                        objmailparams.m_ObjScanObjectList = objType;
                        TORTEZA.MailExaminerCommon.GetParams objgetparam = new TORTEZA.MailExaminerCommon.GetParams();
                        objgetparam.AttachFilter = new TORTEZA.MailExaminerCommon.AttachFilterOptions();
                        // Detaching attachments tells the reader to exclude all of them.
                        if (m_objFilterOptions.IsDetachAttachent)
                            objgetparam.AttachFilter.ExcludeAll = true;
                        else
                            objgetparam.AttachFilter.ExcludeAll = false;

                        objgetparam.ObjectFilter = GetFilterOption();
                        objmailparams.m_blIsDemoVersion = m_IsDemoVersion;
                        TORTEZA.MailExaminerCommon.ItemDownloadlimit objdemolimit = new TORTEZA.MailExaminerCommon.ItemDownloadlimit();
                        // The demo limits of 25 per item type match the 25-item checks in the
                        // mail, calendar and contact handlers.
                        objdemolimit.Calendardemolimit = 25;
                        objdemolimit.Contactdemolimit = 25;
                        objdemolimit.Maildemolimit = 25;
                        objmailparams.demolimit = objdemolimit;

                        m_strCurFilePath = m_strPstName;

                        // Only the file name is kept here, so the report CSV is named after the
                        // file; eGetMailbox may replace the name during Scan.
                        m_strMailboxName = Path.GetFileName(m_strPstName);


                        System.Windows.Forms.Application.DoEvents();
                        // The incremental flag is passed to the new FoldExportReport, and the item
                        // handlers skip the items its IsItemImported reports.
                        m_objFilterOptions.IsIncremental = true;                        
                        m_IsFirstFail = false;

                        string m_strUseAdmin = null;
                        string m_strAdminPwd = null;
                        // Credentials come from this row only when it is the resumed file.
                        // Otherwise the report is created with a null account and password.
                        if (dr[0].ToString() == m_strPstName)
                        {
                            m_strUseAdmin = dr[1].ToString();
                            m_strAdminPwd = dr[2].ToString();
                        }

                        // The report must exist before Scan, because the folder and item handlers
                        // write into it. The folder collection is cleared so that only this file's
                        // folders are iterated.
                        CreateFolderReport(m_strPstName, m_strUseAdmin, m_strAdminPwd);
                        m_objFolderColl.Clear();


                        System.Windows.Forms.Application.DoEvents();
                        bool m_bScanFailed = false;
                        try
                        {
                            m_objLogFile.Error(CLASS_NAME + "->StartResume() =>Scan()======================= Resume 2 ======================");
                            objmailparams.m_objGetParams = objgetparam;
                            // Scan raises the mailbox and folder events that fill m_objFolderColl,
                            // and IterateFolders then requests each folder's items, which raises
                            // the item events. A failure marks the scan as failed, so the row is
                            // not set to Completed.
                            m_IReaderObj.Scan(objmailparams);
                            IterateFolders(objgetparam);
                            m_objLogFile.Error(CLASS_NAME + "->StartResume() =>Scan()======================= Resume 3 ======================");
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error(CLASS_NAME + "->StartResume() =>Scan()", ex);
                            m_bScanFailed = true;
                        }

                        // When no folder report writer is open, the failures buffered in
                        // Export_Report are written out through AddFailCount.
                        if (m_objFolderReport == null)
                            CreateFolderReportForImpersonatedFiles();
                        
                        if (m_objFoldExportReport != null)
                        {
                            m_objFoldExportReport.SaveFolderReport();
                        }

                        // Stop or pause leaves the loop at once, so the row update, the completion
                        // check and the writer release below are skipped for this file.
                        if ((m_ISStopExportProcess || m_IsProcessPaused))
                        {
                            break;
                        }

                        try
                        {
                            // Whole seconds, truncated: 65,900 ms gives 65.
                            long Milliseconds = m_StopWatch.ElapsedMilliseconds;
                            long Seconds = Milliseconds / 1000;
                            m_StopWatch.Stop();

                            // Function call to update the status in Grid. A file whose scan failed
                            // keeps its status and ends up "Failed".
                            if (m_objExpReport.IsHandleCreated && !m_bScanFailed)
                            {
                                if (m_objExpReport.InvokeRequired)
                                    m_objExpReport.Invoke(new UpdateFinalProgressbar(updateFinalProgressbar), new object[] { m_strCurFilePath, Seconds, m_size });
                                else
                                    updateFinalProgressbar(m_strCurFilePath, Seconds, m_size);
                            }
                            else
                            {
                                m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=2)", ex);
                        }
                        Application.DoEvents();

                        // Dropping the reader makes the next iteration build a new one. With
                        // Remove Encryption on, the EncryptFolderName directory next to the
                        // assembly is deleted with its contents, and failures are ignored.
                        if (m_IReaderObj != null)
                        {
                            m_IReaderObj = null;

                            try
                            {
                                if (m_objFilterOptions != null && m_objFilterOptions.RemoveEncryption == true)
                                {
                                    string m_strPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "EncryptFolderName");
                                    if (Directory.Exists(m_strPath))
                                        Directory.Delete(m_strPath, true);
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                        if (m_strExportAS == ExportAS.PST.ToString() ||
                            (m_strExportAS == ExportAS.EXCHANGE.ToString() && m_objExchUsrCredentials.ExchangeVersion.ToString() == ExchangeVer.Exchange_Server_2003.ToString()))
                        {
                            if (m_IWriterObj != null)
                            {
                                m_IWriterObj.Release();
                                m_IWriterObj = null;
                            }
                        }
                        else
                        {
                            if (m_IWriterObj != null)
                            {
                                m_IWriterObj.Release();
                                m_IWriterObj = null;
                            }
                        }
                        // Unlike in StartConversion, this completion check runs inside the loop,
                        // after each resumed file. checkDataGridStatus counts the rows that are
                        // not Completed: 0 shows the success alert, and any other count turns
                        // those rows to Failed.
                        if (!m_ISStopExportProcess && !m_IsProcessPaused)
                        {
                            int m_iFlagForCheckDataGridStatus = 0;
                            if (m_objExpReport.dtGrdVwFinalReport.InvokeRequired)
                            {
                                m_iFlagForCheckDataGridStatus = (int)m_objExpReport.Invoke(new CheckDataGridStatus(checkDataGridStatus));
                            }
                            else
                                checkDataGridStatus();

                            // The dialog is disabled while the success alert is up and enabled
                            // again after OK. For Exchange import it is also disabled directly
                            // beforehand.
                            if (m_iFlagForCheckDataGridStatus == 0)
                            {
                                if(m_objMainForm.Export_Type == ExchangeImportExport.Exchange_Import)
                                {
                                    m_objExpReport.Enabled = false;
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new DisableControlsDelegate(UpdateControls));
                                    }
                                    else
                                    {
                                        UpdateControls();
                                    }
                                    if (SysUtil.ShowAlert(MessageClass.strAppName, "Export process completed successfully.", Choice.OK, IconType.Warning) == DialogResult.OK)
                                    {
                                        if (this.InvokeRequired)
                                        {
                                            this.Invoke(new EnableControlsDelegate(EnableControls));
                                        }
                                        else
                                        {
                                            EnableControls();
                                        }
                                    }
                                }
                                else
                                {
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new DisableControlsDelegate(UpdateControls));
                                    }
                                    else
                                    {
                                        UpdateControls();
                                    }
                                    if (SysUtil.ShowAlert(MessageClass.strAppName, "Export process completed successfully.", Choice.OK, IconType.Warning) == DialogResult.OK)
                                    {
                                        if (this.InvokeRequired)
                                        {
                                            this.Invoke(new EnableControlsDelegate(EnableControls));
                                        }
                                        else
                                        {
                                            EnableControls();
                                        }
                                    }
                                }

                            }
                            else
                            {
                                try
                                {
                                    if (m_objExpReport.IsHandleCreated)
                                    {
                                        if (m_objExpReport.InvokeRequired)
                                            m_objExpReport.Invoke(new UpdatePendingRows(UpdatePendingRowsToError));
                                        else
                                            UpdatePendingRowsToError();
                                    }
                                    else
                                    {
                                        m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=5)", ex);
                                }

                                // If the file could not be opened, that error was already shown,
                                // so the general failure alert is left out.
                                if (!m_IsFileOpen)
                                {
                                    SysUtil.ShowAlert(MessageClass.strAppName, "Unable to export the below PST file(s).", Choice.OK, IconType.Warning);
                                }
                            }
                            // Finishing enables OK again and swaps Cancel for Export in the
                            // dialog.
                            try
                            {
                                if (m_objExpReport.IsHandleCreated)
                                {
                                    if (m_objExpReport.InvokeRequired)
                                        m_objExpReport.Invoke(new EnableOkButton(enableOkButton));
                                    else
                                        enableOkButton();
                                }
                                else
                                {
                                    m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=6)", ex);
                            }
                        }
                        // The folder report is saved once more after the row and writer updates.
                        if (m_objFoldExportReport != null)
                        {
                            m_objFoldExportReport.SaveFolderReport();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->StartResume()", ex);
            }
        }
                
        /// <summary>
        /// Handles Pause from the dialog; UpdateMailBoxStatus also calls it when the network drops.
        /// The flag makes the file loops break, and the reader is stopped and dropped so that
        /// Resume builds a new one. UpdateStoppedMailboxStatus changes the row only when the stop
        /// flag is also set, so a plain pause leaves the status as it is.
        /// </summary>
        private void m_objExpReport_evePauseExportProcess(string p_PSTName)
        {
            try
            {
                m_IsProcessPaused = true;
                if (m_IReaderObj != null)
                {
                    m_IsProcessPaused = true;
                    m_IReaderObj.StopProcess();
                    m_IReaderObj = null;
                    m_objExpReport.Invoke(new UpdateStoppedRows(UpdateStoppedMailboxStatus), new object[] { p_PSTName });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_objExpReport_evePauseExportProcess()", ex);
            }
        }

        /// <summary>
        /// Handles Stop from the dialog. It sets the stop flag, stops the reader if one is running
        /// and saves its folder report. It then forces the bar to 100 and marks the current file's
        /// row Stopped; updatePercentage only moves forward, so later values cannot lower the bar.
        /// </summary>
        private void m_objExpReport_eveStopExportProcess()
        {
            try
            {
                if (m_IReaderObj != null)
                {   
                    m_ISStopExportProcess = true;
                    m_IReaderObj.StopProcess();
                    if (m_objFoldExportReport != null)
                    {
                        m_objFoldExportReport.SaveFolderReport();
                    }
                    m_objExpReport.Invoke(new UpdatedPercentage(updatePercentage), new object[] { 100 });
                    m_objExpReport.Invoke(new UpdateStoppedRows(UpdateStoppedMailboxStatus), new object[] { m_strCurFilePath });
                   
                }
                else
                {
                    m_ISStopExportProcess = true;
                    m_objExpReport.Invoke(new UpdatedPercentage(updatePercentage), new object[] { 100 });
                    m_objExpReport.Invoke(new UpdateStoppedRows(UpdateStoppedMailboxStatus), new object[] { m_strCurFilePath });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_objExpReport_eveStopExportProcess()", ex);
            }
        }

        /// <summary>
        /// Creates one writer through the writer manager and wires its events. The target is
        /// m_IWriterObj while that field is null and mail is selected, and the second writer field
        /// otherwise. The result is true if either field ends up non-null (m_IWriterObj is checked
        /// first) and false after any exception.
        /// </summary>
        private bool GetWriterObj(ExportInfo p_objExportInfo, string p_WriterFactoryClass, string p_WriterDllPath, WriterManager p_WriterManagerObj, Object[] p_objParams)
        {
            bool p_blnResult = false;
            try
            {
                if (m_IWriterObj ==null && m_objFilterOptions.MailSelected)
                {
                    m_IWriterObj = (IWriter)p_WriterManagerObj.GetWriter(p_WriterDllPath, p_WriterFactoryClass, p_objParams);
                }
                else
                {
                    m_IWriterObjforGoogleWriter = (IWriter)p_WriterManagerObj.GetWriter(p_WriterDllPath, p_WriterFactoryClass, p_objParams);
                }

                if (m_IWriterObj != null)
                {
                    // Each handler is removed before it is added, so a writer wired twice still
                    // fires it once. Only m_IWriterObj gets a success handler.
                    m_IWriterObj.OnExportSuccess -= new ExportSuccess(m_IWriterObj_OnExportSuccess);
                    m_IWriterObj.OnExportSuccess += new ExportSuccess(m_IWriterObj_OnExportSuccess);

                    m_IWriterObj.OnExportDriveFull -= new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                    m_IWriterObj.OnExportDriveFull += new ExportDriveFull(m_IWriterObj_OnExportDriveFull);

                    m_IWriterObj.OnExportFailure -= new ExportFailure(m_IWriterObj_OnExportFailure);
                    m_IWriterObj.OnExportFailure += new ExportFailure(m_IWriterObj_OnExportFailure);

                    p_blnResult = true;
                }
                else if (m_IWriterObjforGoogleWriter != null)
                {
                    m_IWriterObjforGoogleWriter.OnExportDriveFull -= new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                    m_IWriterObjforGoogleWriter.OnExportDriveFull += new ExportDriveFull(m_IWriterObj_OnExportDriveFull);

                    m_IWriterObjforGoogleWriter.OnExportFailure -= new ExportFailure(m_IWriterObj_OnExportFailure);
                    m_IWriterObjforGoogleWriter.OnExportFailure += new ExportFailure(m_IWriterObj_OnExportFailure);

                    p_blnResult = true;
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetWriterObj()", exp);
            }
            return p_blnResult;
        }

        /// <summary>
        /// Counts one mail written by m_IWriterObj. From another thread during a normal run, the
        /// cell is updated through BeginInvoke without waiting; after a resume, the update is
        /// called directly. The folder report records the exported entry ID under the current
        /// folder.
        /// </summary>
        private void m_IWriterObj_OnExportSuccess(ItemInfo p_objItemInfo)
        {
            try
            {
                m_iMailCnt++;
                if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired && !m_IsProcessResumed)
                    m_objExpReport.BeginInvoke(new UpdateMailDelegate(updateMailsStatus), new object[] { m_iMailCnt, m_strCurFilePath });
                else
                    updateMailsStatus(m_iMailCnt, m_strCurFilePath);

                // This handler only fires for m_IWriterObj, so it counts the mails of the 5-25 MB
                // path, which the caller leaves to it.
                m_iFolderExportCount++; 
                m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 1, 0, p_objItemInfo.ExportedEntryID, ItemType.MAIL);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_IWriterObj_OnExportSuccess()", ex);
            }
        }

        /// <summary>
        /// Shared by both writers. Every failure is recorded as a MAIL failure in the folder
        /// report, whatever the item type, and written to the failure CSV with the item's subject.
        /// </summary>
        private void m_IWriterObj_OnExportFailure(ItemInfo p_objItemInfo)
        {
            try
            {
                m_iFoldFailCount++;
                AddFailCount(m_objFolder.m_folderPath, p_objItemInfo.Subject, "Writing Failed");
                m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 0, 1, null, ItemType.MAIL);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_IWriterObj_OnExportFailure()", ex);
            }
        }

        /// <summary>
        /// A full drive stops the run the same way Stop does, but leaves the grid and the progress
        /// bar alone.
        /// </summary>
        private void m_IWriterObj_OnExportDriveFull()
        {
            try
            {
                if (m_IReaderObj != null)
                {
                    m_ISStopExportProcess = true;
                    m_IReaderObj.StopProcess();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->m_IWriterObj_OnExportDriveFull()", ex);
            }
        }

        /// <summary>
        /// Estimates the total input size in GB for the disk checks in BtnExport_Click, rounded to
        /// two decimals per file and after each addition. If a file cannot be read, the exception
        /// ends the loop and the total so far is returned.
        /// </summary>
        private double GetFileSize()
        {
            double m_MB = 0;
            double m_DecSize = 0;
            string m_FilePath = "";
            double m_Size = 0;
            double PstSize = 0;
            double m_KB = 0;
            try
            {
                if (m_objSelNSFDataTable != null)
                {
                    foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                    {
                        if (m_ISDominoMailBoxSelected)
                        {
                            m_FilePath = dr[0].ToString();
                            m_MB = m_DecSize / 1048576;
                            m_KB = (m_DecSize % 1048576) / 1024;
                            m_Size = Math.Round((m_MB + (m_KB / 1024)) / 1024, 2);
                            PstSize = PstSize + m_Size;
                        }
                        else
                        {
                            m_FilePath = dr[0].ToString();
                            FileInfo info = new FileInfo(m_FilePath);
                            // The result is in gigabytes. Whole megabytes come from integer
                            // division, leftover kilobytes are added as a fraction, and the sum is
                            // divided by 1024. For example, 3,222,274,048 bytes gives m_MB = 3073
                            // and m_KB = 0, so the size is 3.0 GB.
                            m_MB = info.Length / 1048576;
                            m_KB = (info.Length % 1048576) / 1024;
                            m_Size = Math.Round((m_MB + (m_KB / 1024)) / 1024, 2);
                            PstSize = PstSize + m_Size;
                        }
                        PstSize = Math.Round(PstSize, 2);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> GetFileSize()", ex);
            }
            return PstSize;
        }

        /// <summary>
        /// Free space on the drive of the given path, in GB with two decimals. The division is done
        /// in double here, so the megabyte part is already fractional: for 10,737,418,240 bytes,
        /// m_MB is 10240 and m_KB is 0, giving 10.0. An invalid path or a drive that is not ready
        /// is logged and returns 0.
        /// </summary>
        private double GetFreeSpace(string p_strDestPath)
        {
            double m_Size = 0;
            double getBytes = 0;
            double m_MB = 0;
            double m_KB = 0;

            try
            {
                DriveInfo info = new DriveInfo(System.IO.Path.GetPathRoot(p_strDestPath));
                getBytes = info.TotalFreeSpace;
                m_MB = getBytes / 1048576;
                m_KB = (getBytes % 1048576) / 1024;
                m_Size = Math.Round((m_MB + (m_KB / 1024)) / 1024, 2);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> GetFreeSpace()", ex);
            }
            return m_Size;
        }

        /// <summary>
        /// Reads the filter options from the panel that matches the export type. For EXCHANGE no
        /// panel exists, and the field is left as it was.
        /// </summary>
        private void InitialiseFilterOptions()
        {
            try
            {
                if (m_strExportAS == ExportAS.PST.ToString())
                {
                    m_objFilterOptions = m_objExportToPST.GetFilterOptions();
                }
                if (m_strExportAS == ExportAS.EXCHANGE.ToString())
                {
                }
                if (m_strExportAS == ExportAS.OFFICE365.ToString())
                {
                    m_objFilterOptions = m_objExportToOffice365.GetFilterOptions();
                }
                if (m_strExportAS == ExportAS.MBOX.ToString())
                { 
                    m_objFilterOptions = m_objExportToMBOX.GetFilterOptions();
                }
                if (m_strExportAS == ExportAS.GSuite.ToString())
                {
                    m_objFilterOptions = m_objExportToGSuite.GetFilterOptions();
                }

            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + "->InitialiseFilterOptions() :", e);
            }
        }
        #endregion
   
        #region For Exchange 2003
        /// <summary>
        /// Worker-thread body of an export. It reads the reader and writer factory names from the
        /// XML files once. For each table row it builds the reader parameters (NSF or other), the
        /// destination and writers for PST or G Suite, creates the reader, opens the folder report,
        /// scans, iterates the folders and updates the row. After the loop it checks the grid for
        /// unfinished rows, shows the result and enables OK again; the finally block closes the
        /// report writers.
        /// </summary>
        private void StartConversion()
        {
            NSFCreateParam m_objNSFCreateParam = null;
            CreateParam m_objCreateParam = null;
            String p_strFilePath = null;
            
            string m_WriterClassName = "";
            string m_WriterDLLName = "";
            string m_ReaderClassName = "";
            string m_ReaderDLLName = "";
            string m_GAppsClassName = "";
            string m_GAppsDLLName = "";
            string m_fullPathGApps = "";
            string m_fullPath = "";
            string m_destPath = "";
            string p_destPath = "";
            string p_Version = "";

            Stopwatch m_StopWatch = null;

            float m_size = 0;
            Object[] m_objCreateReaderParams = null;

            try
            {
                try
                {
                    ReaderManager lobjReaderManager = new ReaderManager();
                    // The reader DLL path is kept in m_fullPath; the writer DLL path below goes
                    // into m_destPath.
                    GetClassNameFromReaderXMLFile(out  m_ReaderClassName, out m_ReaderDLLName);
                    m_fullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_ReaderDLLName;

                    // Exchange 2003 needs the writer entry whose Version attribute matches. Every
                    // other run looks up both the main writer and the Google Apps writer without a
                    // version.
                    if (m_strExportAS == ExportAS.EXCHANGE.ToString() && m_objExchUsrCredentials.ExchangeVersion.ToString() == ExchangeVer.Exchange_Server_2003.ToString())
                    {
                        GetClassNameFromWriterXMLFile(m_objExportInfo.WriterName, out m_WriterClassName, out m_WriterDLLName, ExchangeVer.Exchange_Server_2003.ToString());
                    }
                    else
                    {
                        GetClassNameFromWriterXMLFile(m_objExportInfo.WriterName, out m_WriterClassName, out m_WriterDLLName, "");
                        m_destPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_WriterDLLName;


                        GetClassNameFromWriterXMLFile(m_objExportInfoforGoogleApps.WriterName, out m_GAppsClassName, out m_GAppsDLLName, "");
                        m_fullPathGApps = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + m_GAppsDLLName;
                    }

                    // This alert is shown from the worker thread, before any file is processed.
                    if (m_IsDemoVersion)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, "Demo version will export only 25 items per folder.", Choice.OK, IconType.Warning);
                    }
                    try
                    {
                        // Both branches enable Cancel, through Invoke when called from another
                        // thread; the second branch only adds a log line saying the handle was
                        // missing.
                        if (m_objExpReport.IsHandleCreated)
                        {
                            if (m_objExpReport.InvokeRequired)
                            {
                                m_objExpReport.Invoke(new EnableOkButton(EnableCancelButton));
                            }
                            else
                            {
                                EnableCancelButton();
                            }
                        }
                        else
                        {
                            if (m_objExpReport.InvokeRequired)
                            {
                                m_objExpReport.Invoke(new EnableOkButton(EnableCancelButton));
                            }
                            else
                            {
                                EnableCancelButton();
                            }
                            m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=1)", ex);
                    }
                    // Total number of files, used by the percentage calculations.
                    m_TotalFileCount = m_objSelNSFDataTable.Rows.Count;
                    foreach (DataRow dr in m_objSelNSFDataTable.Rows)
                    {
                        m_StopWatch = new Stopwatch();
                        m_StopWatch.Start();
                        // One-based: the first file makes it 1, so m_iFileCounter - 1 is the
                        // number of files already done.
                        m_iFileCounter++;
                        this.m_lngExportedBytes = 0;
                        // The reader parameters depend on the scan type chosen on the main form.
                        // Both helpers also set p_strFilePath to column 0 of the row.
                        if (m_objMainForm.Scan_Type_Filter == ScanTypeFilter.NSF)
                        {
                            m_objCreateReaderParams = CreateParamForNSFReader(ref m_objNSFCreateParam, ref p_strFilePath, dr);
                        }
                        else
                        {
                            m_objCreateReaderParams = CreateParamForOtherReader(ref m_objCreateParam, ref p_strFilePath, dr);
                        }

                        WriterManager lobjWriterManager = new WriterManager();

                        CreateWriterParams p_objWriterCreateParam = new CreateWriterParams();
                        Object[] m_objCreateWriterParams = new Object[1];

                        Object[] m_objCreateWriterParamsGapps = new Object[1];

                        // The PST file is named after the source file, and existing files are
                        // numbered rather than overwritten. For box.nsf the names tried are
                        // box.pst, then box(1).pst, box(2).pst and so on.
                        if (m_strExportAS == ExportAS.PST.ToString())
                        {
                            p_destPath = m_objExportInfo.DestFolderPath + "\\" + Path.GetFileNameWithoutExtension(p_strFilePath) + ".pst";

                            int i = 1;
                            while (File.Exists(p_destPath))
                            {
                                p_destPath = m_objExportInfo.DestFolderPath + "\\" + Path.GetFileNameWithoutExtension(p_strFilePath) + "(" + i++ + ").pst";
                            }
                            p_objWriterCreateParam.p_strPath = p_destPath;
                            // Split limit in bytes: 2 with type MB gives 2,097,152, and 2 with any
                            // other type gives 2,147,483,648. The long factors keep the product in
                            // 64 bits.
                            if (m_objFilterOptions.ISSplitPST)
                            {
                                if (m_objFilterOptions.SplitType == "MB")
                                    p_objWriterCreateParam.SizeLimit = m_objFilterOptions.Splitlimit * 1024L * 1024L;
                                else
                                    p_objWriterCreateParam.SizeLimit = m_objFilterOptions.Splitlimit * 1024L * 1024L * 1024L;
                            }
                            else
                            {
                                // Without split, the limit depends on the version string: 11.0 and
                                // 12.0 give 18 GB, 14.0 to 16.0 give 45 GB, and anything else
                                // gives 50 GB. The (long) cast matters, because 18 * 1024^3 =
                                // 19,327,352,832 does not fit in an int.
                                if (!string.IsNullOrEmpty(p_Version))
                                {
                                    switch (p_Version)
                                    {
                                        case "11.0":
                                        case "12.0":
                                            p_objWriterCreateParam.SizeLimit = (long)18 * 1024 * 1024 * 1024;  
                                            break;
                                        case "14.0":
                                        case "15.0":
                                        case "16.0":
                                            p_objWriterCreateParam.SizeLimit = (long)45 * 1024 * 1024 * 1024;
                                            break;
                                        default:
                                            p_objWriterCreateParam.SizeLimit = (long)50 * 1024 * 1024 * 1024;
                                            break;
                                    }
                                }
                                else
                                {
                                    p_objWriterCreateParam.SizeLimit = (long)50 * 1024 * 1024 * 1024;
                                }
                            }
                            m_objCreateWriterParams[0] = p_objWriterCreateParam;
                        }

                        // For G Suite, columns 1 and 2 of the row are the user and the password.
                        // The IMAP writer gets them as credentials; the Google Apps writer gets
                        // the user ID and a token directory next to the assembly. If a writer
                        // cannot be built, continue skips the file and leaves its row Pending, so
                        // the final check counts it as unfinished.
                        if (m_strExportAS == ExportAS.GSuite.ToString())
                        {
                            m_strDestO365UserId = dr[1].ToString();

                            //Sets the Values for Calendar Writer
                            CreateMailboxWriterParams p_objIMAPWriterCreateParam = new CreateMailboxWriterParams();
                            CreateMailboxWriterParams p_objGappsWriterCreateParam = new CreateMailboxWriterParams();
                            p_objIMAPWriterCreateParam.userInfo = new GenericUserInfo();
                            p_objIMAPWriterCreateParam.tempPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";
                            p_objGappsWriterCreateParam.tempPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";

                            string m_strUsernName = dr[1].ToString();
                            string m_strUserPassword = dr[2].ToString();
                            
                            p_objIMAPWriterCreateParam.UserAdmin = new Credentials(m_strUsernName, m_strUserPassword);
                            p_objGappsWriterCreateParam.UserId = m_strUsernName;
                            
                            p_objIMAPWriterCreateParam.IMAPServerName = "imap.gmail.com";
                            p_objIMAPWriterCreateParam.PortNumber = 993;
                            p_objIMAPWriterCreateParam.IsImapCommands = false;

                            p_objGappsWriterCreateParam.tokenPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "//Token";
                            p_objGappsWriterCreateParam.AdminId = null;
                            p_objGappsWriterCreateParam.userInfo = new GenericUserInfo { };
                            p_objGappsWriterCreateParam.IsImapCommands = false;

                            //3. Defines the Object of the Array.
                            m_objCreateWriterParams[0] = p_objIMAPWriterCreateParam;
                            m_objCreateWriterParamsGapps[0] = p_objGappsWriterCreateParam;

                            if (m_objFilterOptions.MailSelected)
                            {
                                if (!GetWriterObj(m_objExportInfo, m_WriterClassName, m_destPath, lobjWriterManager, m_objCreateWriterParams))
                                {
                                    continue;
                                }

                                if (!GetWriterObj(m_objExportInfoforGoogleApps, m_GAppsClassName, m_fullPathGApps, lobjWriterManager, m_objCreateWriterParamsGapps))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!GetWriterObj(m_objExportInfoforGoogleApps, m_GAppsClassName, m_fullPathGApps, lobjWriterManager, m_objCreateWriterParamsGapps))
                                {
                                    continue;
                                }
                            }
                        }

                        // A null reader means the source could not be read. Opening the file
                        // exclusively shows the system's reason, such as a lock held by another
                        // process, and m_IsFileOpen records that the reason was shown.
                        m_IReaderObj = (IReader2)lobjReaderManager.GetReader(m_fullPath, m_ReaderClassName, m_objCreateReaderParams);
                        m_IsFileOpen = false;
                        if (m_IReaderObj == null)
                        {
                            try
                            {
                                FileStream m_FS = System.IO.File.Open(p_strFilePath, FileMode.Open);
                                m_FS.Close();
                            }
                            catch (Exception exp)
                            {
                                m_IsFileOpen = true;
                                SysUtil.ShowAlert(MessageClass.strAppName, exp.Message, Choice.OK, IconType.Warning);
                            }
                        }
                        else
                        {
                            RegisterReaderEvents(m_IReaderObj);
                            bool m_bScanFailed = false;

                            // The previous file's folder export report is closed before a new one
                            // is made.
                            if (m_objFoldExportReport != null)
                            {
                                m_objFoldExportReport.Close();
                                m_objFoldExportReport = null;
                            }
                            // CreateFolderReport names the report files from the file-name part of
                            // this path.
                            m_strMailboxName = p_strFilePath;

                            // Here incremental mode comes from the G Suite panel's setting. It
                            // must be set before CreateFolderReport, which passes it to
                            // FoldExportReport.
                            m_objFilterOptions.IsIncremental = m_objExportToGSuite.m_IsIncremental;
                            m_IsFirstFail = false;


                            // The failure flag and the counters are reset around this call, and
                            // column 1 is passed as the report's account.
                            CreateFolderReport(dr[0].ToString(), dr[1].ToString(), dr[2].ToString());
                            m_objFolderColl.Clear();

                            ResetCounter();

                            if (m_IReaderObj != null)
                            {
                                TORTEZA.MailExaminerCommon.ScanParams objmailparams = new TORTEZA.MailExaminerCommon.ScanParams();
                                objmailparams.m_objScanType = TORTEZA.MailExaminerCommon.ScanType.COMPLETEFILE;
                                objmailparams.m_objMode = TORTEZA.MailExaminerCommon.Mode.RECOVERD;

                                TORTEZA.MailExaminerCommon.CheckItemType objType = new TORTEZA.MailExaminerCommon.CheckItemType();
                                objType.bChkAll = true;
                                objmailparams.m_ObjScanObjectList = objType;
                                TORTEZA.MailExaminerCommon.GetParams objgetparam = new TORTEZA.MailExaminerCommon.GetParams();
                                objgetparam.AttachFilter = new TORTEZA.MailExaminerCommon.AttachFilterOptions();
                                objmailparams.m_blIsDemoVersion = m_IsDemoVersion;
                                TORTEZA.MailExaminerCommon.ItemDownloadlimit objdemolimit = new TORTEZA.MailExaminerCommon.ItemDownloadlimit();
                                objdemolimit.Calendardemolimit = 25;
                                objdemolimit.Contactdemolimit = 25;
                                objdemolimit.Maildemolimit = 25;
                                objmailparams.demolimit = objdemolimit;
                                if (m_objFilterOptions.IsDetachAttachent)
                                    objgetparam.AttachFilter.ExcludeAll = true;
                                else
                                    objgetparam.AttachFilter.ExcludeAll = false;

                                objgetparam.ObjectFilter = GetFilterOption();

                                m_strCurFilePath = p_strFilePath;
                                // Before scanning, sets the status cell of this file's row to
                                // Pause.
                                m_objExpReport.Invoke(new AddInitialRowDelegate(addInitialRow), new object[] { m_strCurFilePath });
                                System.Windows.Forms.Application.DoEvents();
                                try
                                {
                                    objmailparams.m_objGetParams = objgetparam;
                                    // As in StartResume, Scan fills the folder collection and
                                    // IterateFolders pulls the items; an exception marks the scan
                                    // as failed.
                                    m_IReaderObj.Scan(objmailparams);
                                    IterateFolders(objgetparam);
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error(CLASS_NAME + "->StartConversion() =>Scan()", ex);
                                    m_bScanFailed = true;
                                }

                                if (m_objFolderReport == null)
                                    CreateFolderReportForImpersonatedFiles();

                                if (m_objFoldExportReport != null)
                                {
                                    m_objFoldExportReport.SaveFolderReport();
                                }
                            }
                        
                            // Stop or pause skips the row update and the writer release for this
                            // file and leaves the loop.
                            if ((m_ISStopExportProcess || m_IsProcessPaused))
                            {
                                break;
                            }
                                long Milliseconds = m_StopWatch.ElapsedMilliseconds;
                                long Seconds = Milliseconds / 1000;
                                m_StopWatch.Stop();



                                // Size in MB: the PST file's size for a PST run without split,
                                // otherwise the bytes the handlers added up. p_destPath holds the
                                // latest PST path and stays empty for other types.
                                m_size = GetFileSize(p_destPath);
                            // Function call to update the status in Grid. A file whose scan failed
                            // keeps its status and ends up "Failed".
                                try
                                {
                                    if (m_objExpReport.IsHandleCreated && !m_bScanFailed)
                                    {
                                        if (m_objExpReport.InvokeRequired)
                                            m_objExpReport.Invoke(new UpdateFinalProgressbar(updateFinalProgressbar), new object[] { m_strCurFilePath, Seconds, m_size });
                                        else
                                            updateFinalProgressbar(m_strCurFilePath, Seconds, m_size);
                                    }
                                    else
                                    {
                                        m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=2)", ex);
                                }
                                Application.DoEvents();
                                // The reader is dropped after each file, and the EncryptFolderName
                                // directory is removed when Remove Encryption is on, as in
                                // StartResume.
                                if (m_IReaderObj != null)
                                {
                                    m_IReaderObj = null;

                                    try
                                    {
                                        if (m_objFilterOptions != null && m_objFilterOptions.RemoveEncryption == true)
                                        {
                                            string m_strPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "EncryptFolderName");
                                            if (Directory.Exists(m_strPath))
                                                Directory.Delete(m_strPath, true);
                                        }
                                    }
                                    catch (Exception e)
                                    {

                                    }
                                }

                                if (m_strExportAS == ExportAS.PST.ToString() ||
                                    (m_strExportAS == ExportAS.EXCHANGE.ToString() && m_objExchUsrCredentials.ExchangeVersion.ToString() == ExchangeVer.Exchange_Server_2003.ToString()))
                                {
                                    if (m_IWriterObj != null)
                                    {
                                        m_IWriterObj.Release();
                                        m_IWriterObj = null;
                                    }
                                }
                                else
                                {
                                    if (m_IWriterObj != null)
                                    {
                                        m_IWriterObj.Release();
                                        m_IWriterObj = null;
                                    }
                                }
                        }
                    }

                    // After all files: if no row is unfinished, the success alert is shown.
                    // Otherwise the unfinished rows become Failed and a warning follows, unless an
                    // open error was already shown for the last file.
                    if (!m_ISStopExportProcess && !m_IsProcessPaused)
                    {
                        int m_iFlagForCheckDataGridStatus = 0;
                        if (m_objExpReport.dtGrdVwFinalReport.InvokeRequired)
                        {
                            m_iFlagForCheckDataGridStatus = (int)m_objExpReport.Invoke(new CheckDataGridStatus(checkDataGridStatus));
                        }
                        else
                            checkDataGridStatus();

                        if (m_iFlagForCheckDataGridStatus == 0)
                        {
                            if (m_objMainForm.Export_Type == ExchangeImportExport.Exchange_Import)
                            {
                                m_objExpReport.Enabled = false;
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new DisableControlsDelegate(UpdateControls));
                                }
                                else
                                {
                                    UpdateControls();
                                }
                                if (SysUtil.ShowAlert(MessageClass.strAppName, "Export process completed successfully.", Choice.OK, IconType.Warning) == DialogResult.OK)
                                {
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new EnableControlsDelegate(EnableControls));
                                    }
                                    else
                                    {
                                        EnableControls();
                                    }
                                }
                            }
                            else
                            {
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new DisableControlsDelegate(UpdateControls));
                                }
                                else
                                {
                                    UpdateControls();
                                }
                                if (SysUtil.ShowAlert(MessageClass.strAppName, "Export process completed successfully.", Choice.OK, IconType.Warning) == DialogResult.OK)
                                {
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new EnableControlsDelegate(EnableControls));
                                    }
                                    else
                                    {
                                        EnableControls();
                                    }
                                }
                            }

                        }
                        else
                        {
                            try
                            {
                                if (m_objExpReport.IsHandleCreated)
                                {
                                    if (m_objExpReport.InvokeRequired)
                                        m_objExpReport.Invoke(new UpdatePendingRows(UpdatePendingRowsToError));
                                    else
                                        UpdatePendingRowsToError();
                                }
                                else
                                {
                                    m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                                }
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=5)", ex);
                            }

                            if (!m_IsFileOpen)
                            { 
                                SysUtil.ShowAlert(MessageClass.strAppName, "Unable to export the below PST file(s).", Choice.OK, IconType.Warning);
                            }
                        }
                        try
                        {
                            if (m_objExpReport.IsHandleCreated)
                            {
                                if (m_objExpReport.InvokeRequired)
                                    m_objExpReport.Invoke(new EnableOkButton(enableOkButton));
                                else
                                    enableOkButton();
                            }
                            else
                            {
                                m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke{else}=1)");
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error(CLASS_NAME + "->StartConversion(invoke=6)", ex);
                        }

                        // NSF runs extract to the Temp directory next to the assembly. When the
                        // run was not stopped or paused, that directory is removed with its
                        // contents, and errors are ignored.
                        try
                        {
                            if (Directory.Exists(m_objNSFCreateParam.m_strDestinationPath))
                                Directory.Delete(m_objNSFCreateParam.m_strDestinationPath, true);
                        }
                        catch (Exception ex)
                        { }
                    }
                }
                catch (Exception p_objExp)
                {
                    m_objLogFile.Error(CLASS_NAME + "->StartConversion()", p_objExp);
                }
            }
            finally
            {
                // The report writers are closed whatever happened, including a stop or an
                // exception.
                if (m_objFolderReport != null)
                    m_objFolderReport.Close();

                if (m_objExportReport != null)
                    m_objExportReport.Close();

                if (m_objFoldExportReport != null)
                    m_objFoldExportReport.Close();
            }
        }
        
        /// <summary>
        /// Asks the reader for the items of every collected folder that has an ID, and advances the
        /// progress after each folder. The demo counter restarts for each folder.
        /// </summary>
        private void IterateFolders(TORTEZA.MailExaminerCommon.GetParams p_getParams)
        {
            // A resumed scan is not counted as a new file, so calculatePercentage keeps its base
            // value.
            if (m_IsProcessResumed == false)
            {
                m_CurFileCount++;
            }
            int m_CurFolderCount = 0;
            try
            {
                if (m_objFolderColl != null)
                {
                    m_objLogFile.Error(CLASS_NAME + "->StartResume() =>Scan()======================= Resume 4 FolderColl Found ======================");
                    foreach (Folder p_objSysFolder in m_objFolderColl.Values)
                    {
                        m_DemoExportCount = 0;
                        if (p_objSysFolder != null)
                        {
                            if (m_IReaderObj != null && p_objSysFolder.m_objFolderID != null)
                            {
                                m_IReaderObj.GetFolderItems(p_getParams, p_objSysFolder.m_objFolderID);
                                m_CurFolderCount++;
                                calculatePercentage(m_objFolderColl.Count, m_CurFolderCount);
                            }
                        }
                   }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->IterateFolders()", exp);
            }
        }

        /// <summary>
        /// Overall percentage during a file: the value reached when the previous file ended, plus
        /// this file's folder share divided by the file count, all in integer arithmetic. With 4
        /// files, a first file of 10 folders ends at 100/4 = 25; in the second file, folder 3 of 10
        /// gives 25 + 30/4 = 25 + 7 = 32. The value is posted only when called from another thread.
        /// </summary>
        private void calculatePercentage(int p_TotalFoldersinFile, int p_curFolderCount)
        {
            int m_CurPercentage = 0;
            try
            {
                if (m_CurFileCount != m_PrevFileCount)
                {
                    m_Percentage = m_tempPercentage;
                    m_PrevFileCount = m_CurFileCount;
                }

                m_CurPercentage = ((m_Percentage) + (((p_curFolderCount) * 100) / p_TotalFoldersinFile) / m_TotalFileCount);
                m_tempPercentage = m_CurPercentage;
                if (m_objExpReport.InvokeRequired)
                {
                    this.Invoke(new UpdatePercentageDelegate(updatePercentage), new object[] { m_CurPercentage });
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->calculatePercentage()", ex);
            }
        }

        /// <summary>
        /// Enables the report dialog again after a modal alert; worker threads call it through
        /// Invoke.
        /// </summary>
        private void EnableControls()
        {
            try
            {
                m_objExpReport.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->EnableControls()", ex);
            }
        }

        /// <summary>
        /// Disables the report dialog while an alert is shown.
        /// </summary>
        private void UpdateControls()
        {
            try
            {
                m_objExpReport.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->UpdateControls()", ex);
            }
        }

        /// <summary>
        /// Writes each failure held in Export_Report.m_LstError through AddFailCount, so it ends up
        /// in the current file's failure CSV.
        /// </summary>
        private void CreateFolderReportForImpersonatedFiles()
        {
            try
            {
                foreach (Fail_Report reports in Export_Report.m_LstError)
                {
                    AddFailCount(reports.m_strFolderPath, reports.m_strSubject, reports.m_strReason);
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->CreateFolderReportForImpersonatedFiles()", exp);
            }
        }

        /// <summary>
        /// Builds the parameters for a non-NSF reader. It sets the source path from column 0 (also
        /// returned through f_FilePath), the demo flag, and a Temp directory under the startup
        /// path, which is created here. If that directory cannot be made, the assembly directory is
        /// used instead. The result pairs the parameter object with the same fixed identifier
        /// string that CreateParamForNSFReader uses.
        /// </summary>
        private Object[] CreateParamForOtherReader(ref CreateParam f_objReaderCreateParam, ref string f_FilePath, DataRow row)
        {
            try
            {
                f_objReaderCreateParam = new CreateParam();
                f_FilePath = row[0].ToString();
                f_objReaderCreateParam.m_strSourcePath = f_FilePath;
                f_objReaderCreateParam.m_IsDemoVersion = m_IsDemoVersion;
                try
                {
                    System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\Temp");
                    f_objReaderCreateParam.m_strDestinationPath = System.Windows.Forms.Application.StartupPath + "\\Temp";
                    char[] charSeparators = new char[] { '\\' };
                    // Splitting with RemoveEmptyEntries makes tokens[0] the server part of a UNC
                    // path: for \\srv\share\a.pst it is srv.
                    string[] tokens = row[0].ToString().Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);

                    if (m_htFilesAndCredentials != null && m_htFilesAndCredentials.Contains(tokens[0].ToString()))
                    {
                        foreach (string key in m_htFilesAndCredentials.Keys)
                        {
                            ArrayList arrayList = (ArrayList)m_htFilesAndCredentials[key];
                            foreach (PrinoVex.UNCFileDetails uncModify in arrayList)
                            {
                                if (uncModify.ModifiedFilePath == row[0].ToString())
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    f_objReaderCreateParam.m_strDestinationPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }

               
            }
            catch (Exception exp)
            {
            }

            return new object[] { f_objReaderCreateParam, "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}" };
        }

        /// <summary>
        /// Builds the NSF reader parameters. A local file uses the default parameters, plus the
        /// Domino client password when one was given; a Domino mailbox uses the server name and
        /// password from m_objExportInfo. Either way, extraction goes to Temp next to the assembly,
        /// which is created when missing. After an exception, the array may hold nulls.
        /// </summary>
        private Object[] CreateParamForNSFReader(ref NSFCreateParam f_objCreateParam, ref string f_FilePath, DataRow row)
        {
            Object[] objparam = new Object[2];
            try
            {
                if (!m_ISDominoMailBoxSelected)
                {
                    f_FilePath = row[0].ToString();
                    f_objCreateParam = new NSFCreateParam();
                    if(!String.IsNullOrEmpty(m_DominoClientPassword))
                        f_objCreateParam.DominoClientPassword = m_DominoClientPassword;
                }
                else
                {
                    f_FilePath = row[0].ToString();
                    f_objCreateParam = new NSFCreateParam(true, m_objExportInfo.DominoServerName, m_objExportInfo.DominoClientPassword);
                }
                f_objCreateParam.m_strSourcePath = f_FilePath;
                f_objCreateParam.m_strDestinationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp";
                f_objCreateParam.m_IsDemoVersion = m_IsDemoVersion;
                if (!Directory.Exists(f_objCreateParam.m_strDestinationPath))
                    Directory.CreateDirectory(f_objCreateParam.m_strDestinationPath);

                objparam[0] = f_objCreateParam;
                objparam[1] = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";
            }
            catch (Exception exp)
            {
            }

            return objparam;
        }
        
        /// <summary>
        /// The value returned is in megabytes. For example, 5,767,168 bytes gives 5 whole MB plus
        /// 512 KB, which is 5.5 MB.
        /// </summary>
        private float GetFileSize(string p_strFilePath)
        {
            long BytesInMB = 1048576;
            long MB = 0;
            float KB = 0;
            float Size = 0;
            try
            {
                // A PST run without split measures the written file; split output and the other
                // types use the bytes the handlers added up.
                if (m_strExportAS == ExportAS.PST.ToString() && File.Exists(p_strFilePath) && !m_objFilterOptions.ISSplitPST)
                {

                    FileInfo info = new FileInfo(p_strFilePath);
                    MB = info.Length / BytesInMB;
                    KB = (info.Length % BytesInMB) / 1024;
                }
                else
                {
                    MB = m_lngExportedBytes / BytesInMB;
                    KB = (m_lngExportedBytes % BytesInMB) / 1024;
                }
                // Values under 1 MB keep four decimals so they do not show as 0: 300 KB gives
                // 300/1024 = 0.29296875, shown as 0.293.
                if (MB != 0)
                    Size = (float)Math.Round((MB + (KB / 1024)), 2);
                else
                    Size = (float)Math.Round((MB + (KB / 1024)), 4);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetFileSize(): ", ex);
            }
            return Size;
        }

        /// <summary>
        /// Copies the UI filter options into the reader's FilterOption. Distribution lists follow
        /// the contact choice, and only the task dates are cut to their date part. As a side effect
        /// it sets m_IsMaintainFoldHierarchy, which eGetFolder reads, so it must run before Scan;
        /// both scan paths call it first. Without options it returns an empty FilterOption.
        /// </summary>
        private FilterOption GetFilterOption()
        {
            FilterOption objFilterOption = new FilterOption();
            try
            {
                if (m_objFilterOptions != null)
                {
                    objFilterOption.bAllDocument = m_objFilterOptions.AllDocs;
                    objFilterOption.bInternetHeader = m_objFilterOptions.InetHeader;
                    objFilterOption.bIsEncryption = m_objFilterOptions.RemoveEncryption;
                    objFilterOption.bIsHTML = m_objFilterOptions.HTMLFormatting;
                    objFilterOption.bIsDockLink = m_objFilterOptions.DockLinks;
                    objFilterOption.bIsEmailFilter = m_objFilterOptions.EmailDateFilter;
                    objFilterOption.bIsCalFilter = m_objFilterOptions.CalendarDateFilter;
                    objFilterOption.bIsTaskFilter = m_objFilterOptions.TaskDateFilter;
                    objFilterOption.ObjDateMailFrom = m_objFilterOptions.EmailFrom;
                    objFilterOption.ObjDateMailTo = m_objFilterOptions.EmailTo;
                    objFilterOption.ObjDateCalFrom = m_objFilterOptions.CalFrom;
                    objFilterOption.ObjDateCalTo = m_objFilterOptions.CalTo;
                    objFilterOption.ObjDateTaskFrom = m_objFilterOptions.TaskFrom.Date;
                    objFilterOption.ObjDateTaskTo = m_objFilterOptions.TaskTo.Date;
                    objFilterOption.bIsJournalFilter = m_objFilterOptions.JournalDateFilter;
                    objFilterOption.ObjJournalFrom = m_objFilterOptions.JournalFrom;
                    objFilterOption.ObjJournalTo = m_objFilterOptions.JournalTo;

                    objFilterOption.bIsExcludeDupContacts = m_objFilterOptions.IsExcludDupContacts;
                    objFilterOption.DupContactFields = m_objFilterOptions.DupContactFields;

                    objFilterOption.bIsSetSMTP =m_objFilterOptions.SetSMTP;
                    objFilterOption.SMTPFormat = m_objFilterOptions.SMTPFormat;
                    objFilterOption.DomainName = m_objFilterOptions.DomainName;

                    objFilterOption.bIsAddCSV = m_objFilterOptions.AddCSV;
                    objFilterOption.CSVFilePath = m_objFilterOptions.CSVFilePath;
                    objFilterOption.CSVDictionary = m_objFilterOptions.CSVDictionary;

                    objFilterOption.bIsFolderMapping = m_objFilterOptions.FolderMapping;
                    objFilterOption.objMapFoldDictionary = m_objFilterOptions.objMapFoldDictionary;

                    m_IsMaintainFoldHierarchy = m_objFilterOptions.IsMaintainFoldHierarchy;

                    TORTEZA.MailExaminerCommon.CheckItemType objChkItemType = new TORTEZA.MailExaminerCommon.CheckItemType();
                    objChkItemType.bCkhMail = m_objFilterOptions.MailSelected;
                    objChkItemType.bCkhCalendar = m_objFilterOptions.CalendarSelected;
                    objChkItemType.bCkhContact = m_objFilterOptions.ContactSelected;
                    objChkItemType.bCkhDistList = m_objFilterOptions.ContactSelected;
                    objChkItemType.bCkhJournal = m_objFilterOptions.JournalSelected;
                    objChkItemType.bCkhTask = m_objFilterOptions.TaskSelected;
                    objChkItemType.bCkhNote = m_objFilterOptions.NoteSelected;

                    objFilterOption.ObjChkItemType = objChkItemType;
                    objFilterOption.bExcludeDelItem = m_objFilterOptions.IsExcludeDeletedIem;
                    objFilterOption.bExcludeSentItem = m_objFilterOptions.IsExcludeSentItems;
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetFilterOption: ", e);
            }
            return objFilterOption;
        }

        /// <summary>
        /// Wires this class's handlers to the reader's events. Most handlers are removed before
        /// being added, so registering the same reader again does not double their calls. Failures
        /// are logged.
        /// </summary>
        private void RegisterReaderEvents(IReader2 p_objReader)
        {
            try
            {
                p_objReader.eGetMailbox -= new MailboxFound(p_objReader_eGetMailbox);
                p_objReader.eGetMailbox += new MailboxFound(p_objReader_eGetMailbox);

                p_objReader.eGetFolder -= new FolderFound(p_objReader_eGetFolder);
                p_objReader.eGetFolder += new FolderFound(p_objReader_eGetFolder);

                p_objReader.eGetMail -= new MailFound(p_objReader_eGetMail);
                p_objReader.eGetMail += new MailFound(p_objReader_eGetMail);

                p_objReader.eventTaskFound -= new TaskFound(p_objReader_eventTaskFound);
                p_objReader.eventTaskFound += new TaskFound(p_objReader_eventTaskFound);

                p_objReader.eventJournalFound -= new JournalFound(p_objReader_eventJournalFound);
                p_objReader.eventJournalFound += new JournalFound(p_objReader_eventJournalFound);

                p_objReader.eventDistListFound -= new DistributionListFound(p_objReader_eventDistListFound);
                p_objReader.eventDistListFound += new DistributionListFound(p_objReader_eventDistListFound);

                p_objReader.eventContactFound -= new ContactFound(p_objReader_eventContactFound);
                p_objReader.eventContactFound += new ContactFound(p_objReader_eventContactFound);

                p_objReader.eventCalendarFound -= new CalendarFound(p_objReader_eventCalendarFound);
                p_objReader.eventCalendarFound += new CalendarFound(p_objReader_eventCalendarFound);

                p_objReader.eventNoteFound += new NoteFound(p_objReader_eventNotesFound);
                
                p_objReader.eFolderItemsCompletion -= new FolderItemsCompletion(p_objReader_eFolderItemsCompletion);
                p_objReader.eFolderItemsCompletion += new FolderItemsCompletion(p_objReader_eFolderItemsCompletion);
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->RegisterReaderEvents: ", exp); 
            }
        }

        /// <summary>
        /// Writes a note through m_IWriterObj. Unlike the mail, calendar and contact handlers, it
        /// has no demo limit, no network check and no already-imported check, and it does not
        /// update the folder export report; only the folder CSV counts change.
        /// </summary>
        private void p_objReader_eventNotesFound(NoteItem p_objNote)
        {
            try
            {
                if (m_objFolderColl.ContainsKey(p_objNote.Note_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objNote.Note_ID.m_objFolderID.m_strFolderID];

                if (m_objFilterOptions.FolderMapping)
                {
                    p_objNote.FolderPath = m_objFolder.m_folderPath;
                }

                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objNote;
                if (m_IWriterObj.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iNoteCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateNoteDelegate(updateNoteStatus), new object[] { m_iNoteCnt, m_strCurFilePath });
                    }
                    else
                        updateNoteStatus(m_iNoteCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objNote.Size;
                    m_iFolderExportCount++;
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objNote.Subject, "Writing Failed");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventNoteFound(): ", ex);
            }
        }

        /// <summary>
        /// Writes an appointment through the second writer. The demo version stops after 25 items
        /// in a folder. A lost network starts the pause path, but the item is still tried. Root
        /// segments are removed from its folder path, items already imported are skipped after
        /// their ICS file is deleted, and on success the folder report gets the calendar ID.
        /// </summary>
        private void p_objReader_eventCalendarFound(AppointmentItem p_objAppointment)
        {
            try
            {
                m_DemoExportCount++;

                if (m_IsDemoVersion && m_DemoExportCount > 25)
                {
                    return;
                }

                if (!isInternetConnectionAvailable())
                {
                    UpdateMailBoxStatus(m_strMailboxName, false);
                }

                if (m_objFolderColl.ContainsKey(p_objAppointment.Appointment_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objAppointment.Appointment_ID.m_objFolderID.m_strFolderID];

                if (m_objFilterOptions.FolderMapping)
                {
                    p_objAppointment.FolderPath = m_objFolder.m_folderPath;
                }

                String[] FolderPath = p_objAppointment.FolderPath.Split('\\');
                string fPath = null;
                // Segments named IPMRoot or Top of Personal Folders are dropped, and the rest are
                // joined again with leading backslashes: \IPMRoot\Calendar\Work becomes
                // \Calendar\Work. The loop below then removes the leading backslash.
                if (p_objAppointment.FolderPath.Contains("IPMRoot") || p_objAppointment.FolderPath.Contains("Top of Personal Folders"))
                {
                    foreach (string path in FolderPath)
                    {
                        if (!string.IsNullOrEmpty(path) && !path.Equals("IPMRoot") && !path.Equals("Top of Personal Folders"))
                        {
                            fPath = fPath + "\\" + path;
                        }
                    }
                    p_objAppointment.FolderPath = fPath;
                }

                while (p_objAppointment.FolderPath.StartsWith("\\"))
                    p_objAppointment.FolderPath = p_objAppointment.FolderPath.TrimStart('\\');

                if (p_objAppointment.FolderPath.StartsWith("\\"))
                    p_objAppointment.FolderPath = p_objAppointment.FolderPath.TrimEnd('\\');
                
                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objAppointment;

                // The same pair of folder ID and calendar ID is passed to UpdateCount on success
                // below.
                if (m_objFoldExportReport.IsItemImported(m_objFolder.m_objFolderID.m_strFolderID, p_objAppointment.Appointment_ID.strCalendarID))
                {
                    //To check is the file was already imported then remove the ics file.
                    try
                    {
                        if (System.IO.File.Exists(p_objAppointment.ICSPath))
                        {
                            System.IO.File.Delete(p_objAppointment.ICSPath);
                        }
                    }
                    catch (Exception exp)
                    { }
                    return;
                }
                if (m_IWriterObjforGoogleWriter.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iCalCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateCalDelegate(updateCalStatus), new object[] { m_iCalCnt, m_strCurFilePath });
                    }
                    else
                        updateCalStatus(m_iCalCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objAppointment.Size;
                    m_iFolderExportCount++; 
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 1, 0, p_objAppointment.Appointment_ID.strCalendarID, ItemType.CALENDAR);
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objAppointment.Subject, "Writing Failed");
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 0, 1, null, ItemType.CALENDAR);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventCalendarFound(): ", ex);
            }
        }

        /// <summary>
        /// Writes a contact through the second writer, with the same demo limit and network check
        /// as calendars. Root segments are removed, and folder mapping then overrides the path.
        /// Contacts already imported lose their vCard file and are skipped; with duplicate
        /// exclusion on, a contact whose key was seen before is skipped as well.
        /// </summary>
        private void p_objReader_eventContactFound(ContactItem p_objContact)
        {
            try
            {
                m_DemoExportCount++;
                if (m_IsDemoVersion && m_DemoExportCount > 25)
                {
                    return;
                }

                if (!isInternetConnectionAvailable())
                {
                    UpdateMailBoxStatus(m_strMailboxName, false);
                }

                if (m_objFolderColl.ContainsKey(p_objContact.Contact_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objContact.Contact_ID.m_objFolderID.m_strFolderID];

                // The segments come from the current folder's path, while the test looks at the
                // contact's own path; the contact then receives the cleaned folder path.
                String[] FolderPath = m_objFolder.m_folderPath.Split('\\');
                string fPath = null;
                if (p_objContact.FoldePath.Contains("IPMRoot") || p_objContact.FoldePath.Contains("Top of Personal Folders"))
                {
                    foreach (string path in FolderPath)
                    {
                        if (!string.IsNullOrEmpty(path) && !path.Equals("IPMRoot") && !path.Equals("Top of Personal Folders"))
                        {
                            fPath = fPath + "\\" + path;
                        }

                    }
                    p_objContact.FoldePath = fPath;
                }
                 
                if (m_objFilterOptions.FolderMapping)
                {
                    p_objContact.FoldePath = m_objFolder.m_folderPath;
                }
                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objContact;

                if (m_objFoldExportReport.IsItemImported(m_objFolder.m_objFolderID.m_strFolderID, p_objContact.Contact_ID.strContactID))
                {
                    //To check is the file was already imported then remove the vcf file.
                    try
                    {
                        if (System.IO.File.Exists(p_objContact.VCardPath))
                        {
                            System.IO.File.Delete(p_objContact.VCardPath);
                        }
                    }
                    catch (Exception exp)
                    { }
                    return;
                }
                
                // The duplicate check runs after the already-imported check, so skipped imports
                // add no keys.
                if (m_objFilterOptions.IsExcludDupContacts && m_objFilterOptions.DupContactFields != null)
                {
                    if (CheckIfExported(p_objContact))
                    {
                        return;
                    }
                }
                
                if (m_IWriterObjforGoogleWriter.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iContactCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateContactDelegate(updateContactStatus), new object[] { m_iContactCnt, m_strCurFilePath });
                    }
                    else
                        updateContactStatus(m_iContactCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objContact.Size;
                    m_iFolderExportCount++;
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 1, 0, p_objContact.Contact_ID.strContactID, ItemType.CONTACT);
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objContact.FullName, "Writing Failed");
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 0, 1, null, ItemType.CONTACT);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventContactFound(): ", ex);
            }
        }

        /// <summary>
        /// Returns true when the contact's key was seen before; otherwise it stores the key and
        /// returns false. A contact with none of the chosen fields set has a null key, so it is
        /// never treated as a duplicate and nothing is stored.
        /// </summary>
        private bool CheckIfExported(ContactItem p_objContact)
        {
            bool isExported = false;
            try
            {
                CreateExportedItemDT();
                if (m_ExportedContactDT != null)
                {
                    string columnValues = CreateDataRow(p_objContact);
                    if (!string.IsNullOrEmpty(columnValues) && m_ExportedContactDT.Contains(columnValues))
                    {
                        isExported = true;
                    }
                    else
                    {
                        if(!string.IsNullOrEmpty(columnValues))
                        m_ExportedContactDT.Add(columnValues);
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->CheckIfExported(): ", exp);
            }
            return isExported;
        }

        /// <summary>
        /// Joins the chosen fields without separators, in this fixed order rather than the order of
        /// DupContactFields. With FullName and MobileTelephoneNumber chosen, Test Contact and 12345
        /// give Test Contact12345. Null values add nothing, a null first field lets the next one
        /// start the key, and Birthday counts only when it is set, formatted in the current
        /// culture.
        /// </summary>
        private string CreateDataRow(ContactItem p_objContact)
        {
            string columnValues = null;

            try
            {
                if (m_objFilterOptions.DupContactFields.Contains("FullName"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.FullName;
                    else
                        columnValues = columnValues + p_objContact.FullName;
                }

                if (m_objFilterOptions.DupContactFields.Contains("Email1Address"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.Email1Address;
                    else
                        columnValues = columnValues + p_objContact.Email1Address;
                }

                if (m_objFilterOptions.DupContactFields.Contains("MobileTelephoneNumber"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.MobileTelephoneNumber;
                    else
                        columnValues = columnValues + p_objContact.MobileTelephoneNumber;
                }
                if (m_objFilterOptions.DupContactFields.Contains("JobTitle"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.JobTitle;
                    else
                        columnValues = columnValues + p_objContact.JobTitle;
                }

                if (m_objFilterOptions.DupContactFields.Contains("BusinessAddress"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.BusinessAddress;
                    else
                        columnValues = columnValues + p_objContact.BusinessAddress;
                }

                if (m_objFilterOptions.DupContactFields.Contains("HomeTelephoneNumber"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.HomeTelephoneNumber;
                    else
                        columnValues = columnValues + p_objContact.HomeTelephoneNumber;
                }

                if (m_objFilterOptions.DupContactFields.Contains("Location"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.Location;
                    else
                        columnValues = columnValues + p_objContact.Location;
                }

                if (m_objFilterOptions.DupContactFields.Contains("Categories"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.Categories;
                    else
                        columnValues = columnValues + p_objContact.Categories;
                }

                if (m_objFilterOptions.DupContactFields.Contains("CompanyName"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.CompanyName;
                    else
                        columnValues = columnValues + p_objContact.CompanyName;
                }
                if (m_objFilterOptions.DupContactFields.Contains("Birthday"))
                {
                    if (p_objContact.Birthday != DateTime.MinValue)
                    {
                        if (columnValues == null)
                            columnValues = p_objContact.Birthday.ToString();
                        else
                            columnValues = columnValues + p_objContact.Birthday.ToString();
                    }
                }

                if (m_objFilterOptions.DupContactFields.Contains("BusinessFaxNumber"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.BusinessFaxNumber;
                    else
                        columnValues = columnValues + p_objContact.BusinessFaxNumber;
                }

                if (m_objFilterOptions.DupContactFields.Contains("BusinessTelephoneNumber"))
                {
                    if (columnValues == null)
                        columnValues = p_objContact.BusinessTelephoneNumber;
                    else
                        columnValues = columnValues + p_objContact.BusinessTelephoneNumber;
                }

            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->CreateDataRow(): ", exp);
            }
            return columnValues;
        }

        /// <summary>
        /// Creates the key list on first use; later calls keep the existing list.
        /// </summary>
        private void CreateExportedItemDT()
        {
            try
            {
                if (m_ExportedContactDT == null)
                {
                    m_ExportedContactDT = new List<string>();
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Writes a distribution list through the second writer. It is counted with the contacts in
        /// the grid and as a CONTACT in the folder report. There is no demo limit or network check,
        /// and items already imported are skipped.
        /// </summary>
        private void p_objReader_eventDistListFound(DistListItem p_objDistList)
        {
            try
            {
                if (m_objFolderColl.ContainsKey(p_objDistList.DistList_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objDistList.DistList_ID.m_objFolderID.m_strFolderID];
                if (m_objFilterOptions.FolderMapping)
                {
                    p_objDistList.FolderPath = m_objFolder.m_folderPath;
                }
                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objDistList;

                if (m_objFoldExportReport.IsItemImported(m_objFolder.m_objFolderID.m_strFolderID, p_objDistList.DistList_ID.strDistributionListID))
                {
                    return;
                }
                if (m_IWriterObjforGoogleWriter.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iContactCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateContactDelegate(updateContactStatus), new object[] { m_iContactCnt, m_strCurFilePath });
                    }
                    else
                        updateContactStatus(m_iContactCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objDistList.Size;
                    m_iFolderExportCount++;
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 1, 0, p_objDistList.DistList_ID.strDistributionListID, ItemType.CONTACT);
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objDistList.Title, "Writing Failed");
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 0, 1, null, ItemType.CONTACT);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventDistListFound(): ", ex);
            }
        }

        /// <summary>
        /// Writes a journal entry through m_IWriterObj and counts it. Like notes, it has no
        /// already-imported check and does not update the folder export report.
        /// </summary>
        private void p_objReader_eventJournalFound(JournalItem p_objJournal)
        {
            try
            {
                if (m_objFolderColl.ContainsKey(p_objJournal.Journal_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objJournal.Journal_ID.m_objFolderID.m_strFolderID];

                if (m_objFilterOptions.FolderMapping)
                {
                    p_objJournal.FolderPath = m_objFolder.m_folderPath;
                }

                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objJournal;
                if (m_IWriterObj.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iJournalCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateJournalDelegate(updateJournalStatus), new object[] { m_iJournalCnt, m_strCurFilePath });
                    }
                    else
                        updateJournalStatus(m_iJournalCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objJournal.Size;
                    m_iFolderExportCount++;
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objJournal.Subject, "Writing Failed");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventJournalFound(): ", ex);
            }
        }

        /// <summary>
        /// Does for tasks what the journal handler does for journal entries, using the task count
        /// and column.
        /// </summary>
        private void p_objReader_eventTaskFound(TaskItem p_objTask)
        {
            try
            {
                if (m_objFolderColl.ContainsKey(p_objTask.Task_ID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objTask.Task_ID.m_objFolderID.m_strFolderID];

                if (m_objFilterOptions.FolderMapping)
                {
                    p_objTask.FolderPath = m_objFolder.m_folderPath;
                }

                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objTask;
                if (m_IWriterObj.AddItem(m_objFolder, p_ItemCreateParams))
                {
                    m_iTaskCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired)
                    {
                        m_objExpReport.Invoke(new UpdateTaskDelegate(updateTaskStatus), new object[] { m_iTaskCnt, m_strCurFilePath });
                    }
                    else
                        updateTaskStatus(m_iTaskCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objTask.Size;
                    m_iFolderExportCount++;
                }
                else
                {
                    m_iFoldFailCount++;
                    AddFailCount(m_objFolder.m_folderPath, p_objTask.Subject, "Writing Failed");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->p_objReader_eventTaskFound(): ", ex);
            }
        }

        /// <summary>
        /// Closes a folder: it writes the folder's path, the item count the reader reports, and the
        /// written and failed counts to the folder CSV, then zeroes both counters for the next
        /// folder.
        /// </summary>
        private void p_objReader_eFolderItemsCompletion(ClsFolderCompletion p_ClsFolderCompletion)
        {
            FolderID p_FolderID = null;
            Folder p_objSysFolder = null;
                try
                {
                    p_FolderID = (FolderID)p_ClsFolderCompletion.m_objFolderID;
                    if (m_objFolderColl.ContainsKey(p_FolderID.m_strFolderID))
                        p_objSysFolder = m_objFolderColl[p_FolderID.m_strFolderID];
                    AddFolderReport(p_objSysFolder.m_folderPath, p_ClsFolderCompletion.m_uiFolderItemsCnt.ToString(), m_iFolderExportCount.ToString(), m_iFoldFailCount.ToString());
                    m_iFoldFailCount = 0;
                    m_iFolderExportCount = 0;
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error(CLASS_NAME + "->p_objReader_eFolderItemsCompletion(): ", ex);
                }
        }

        /// <summary>
        /// Starts the reports for one file. It closes the previous writers and picks the
        /// destination folder, or ExportReport next to the assembly, creating it when missing. File
        /// names are the file name of m_strMailboxName plus a Day-Month-Year_Hour-Minute-Second
        /// timestamp without zero padding. The failure CSV path ends in _Report.csv; the folder
        /// export report gets the .csv path, the source, the account and the incremental flag.
        /// </summary>
        private void CreateFolderReport(string p_PSTFile, string p_GAppsAccount, string p_GAppsPwd)
        {
            string p_csvFileName = "";
            string m_ExportDirectory = "";
            try
            {
                if (m_objFolderReport != null)
                    m_objFolderReport.Close();
                if (m_objExportReport != null)
                    m_objExportReport.Close();
                m_objExportReport = null;
                if (m_objFoldExportReport != null)
                    m_objFoldExportReport.Close();

                if (!string.IsNullOrEmpty(m_objExportInfo.DestFolderPath))
                    m_ExportDirectory = m_objExportInfo.DestFolderPath;
                else
                    m_ExportDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ExportReport";

                if (!Directory.Exists(m_ExportDirectory))
                {
                    Directory.CreateDirectory(m_ExportDirectory);
                }

                String fileName = Path.GetFileName(m_strMailboxName);

                p_csvFileName = m_ExportDirectory + "\\" + fileName;

                p_csvFileName = p_csvFileName + "_" + DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year + "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second;

            
                m_FailReportFilePath = p_csvFileName;
                m_FailReportFilePath += "_Report.csv";

                m_strCSVPath = p_csvFileName + ".csv";

                m_objFoldExportReport = new FoldExportReport(m_strCSVPath, p_PSTFile, p_GAppsAccount, System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_objFilterOptions.IsIncremental);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " CreateFoderReport: ", ex);
            }
        }

        /// <summary>
        /// Trailing backslashes are removed and commas become underscores, so each line keeps four
        /// columns. Nothing is written when no folder report writer is open.
        /// </summary>
        private void AddFolderReport(string p_strFolderPath, string p_strFolderCount, string p_strExportCount, string p_strFailCount)
        {
            try
            {
                p_strFolderPath = p_strFolderPath.TrimEnd('\\');
                p_strFolderPath = p_strFolderPath.Replace(",", "_");
                if (m_objFolderReport != null)
                {
                    m_objFolderReport.WriteLine(p_strFolderPath + "," + p_strFolderCount + "," + p_strExportCount + "," + p_strFailCount);
                    m_objFolderReport.Flush();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " AddFolderReport: ", ex);
            }
        }

        /// <summary>
        /// Records one failed item. The first failure of a file opens the CSV with a header line,
        /// and m_IsFirstFail stops a failed open from being retried. While no writer is open, the
        /// failure goes into Export_Report's buffer instead. Commas in the subject and the folder
        /// path become underscores, so each line keeps three columns.
        /// </summary>
        private void AddFailCount(string p_strFolderPath, string p_Subject, string p_Reason)
        {
            try
            {
                if (m_objExportReport == null && !m_IsFirstFail)
                {
                    m_IsFirstFail = true;
                    m_objExportReport = new StreamWriter(m_FailReportFilePath);
                    m_objExportReport.WriteLine("Folder Path, Subject, Reason");
                    m_objExportReport.Flush();                    
                }

                if (m_objExportReport != null)
                {
                    if(!string.IsNullOrEmpty(p_Subject))
                        p_Subject = p_Subject.Replace(",", "_");
                    if(!string.IsNullOrEmpty(p_strFolderPath))
                        p_strFolderPath = p_strFolderPath.Replace(",", "_");
                    m_objExportReport.WriteLine(p_strFolderPath + "," + p_Subject + "," + p_Reason);
                    m_objExportReport.Flush();
                }
                else
                {
                    Fail_Report fail_report = new Fail_Report(p_Subject, p_strFolderPath, p_Reason);
                    Export_Report.addFailReport(fail_report);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " AddFailCount: ", ex);
            }
        }

        /// <summary>
        /// Overall percentage from the reader's own progress: files done times 100 over the total,
        /// plus this file's percentage over the total. With 3 files, during the second at 50 % it
        /// gives 33 + 16 = 49. It is ignored while paused.
        /// </summary>
        private void p_objReader_eGetPercentage(int p_iPercentatge)
        {
            if (m_IsProcessPaused)
            {
                return;
            }
                int TotalFileCount = m_objSelNSFDataTable.Rows.Count;
                try
                {
                    int m_Percent = (m_iFileCounter - 1) * 100 / TotalFileCount;
                    m_Percent = m_Percent + (p_iPercentatge / TotalFileCount);
                    m_objExpReport.Invoke(new UpdatedPercentage(updatePercentage), new object[] { m_Percent });
                }
                catch (Exception exp)
                {

                    m_objLogFile.Error(CLASS_NAME + " ->p_objReader_eGetPercentage(): ", exp);  
                }
        }

        /// <summary>
        /// Returns true when the system reports any usable network connection; this does not test
        /// whether a host on the internet can be reached. Errors are logged and count as no
        /// network.
        /// </summary>
        public bool isInternetConnectionAvailable()
        {
            bool isAvail = false;

            try
            {
                isAvail = NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + " ->isInternetConnectionAvailable(): ", e);
            }
            return isAvail;
        }
        
        /// <summary>
        /// Writes one mail. In order: the demo limit, the network check, junk exclusion, the
        /// message size limit, folder path cleanup and flattening, the already-imported skip,
        /// attachment filtering on the EML file, and sent and deleted exclusion. The mail then goes
        /// to one of the two writers by EML size, the EML file is deleted, and the finally block
        /// forces a garbage collection.
        /// </summary>
        private void p_objReader_eGetMail(object p_obj)
        {
            m_DemoExportCount++;
            if (m_IsDemoVersion && m_DemoExportCount > 25)
            {
                return;
            }

            bool m_IsMailSizeExceeded = false;

            if (!isInternetConnectionAvailable())
            {
                UpdateMailBoxStatus(m_strMailboxName, false);
            }
            Mail p_objMail = (Mail)p_obj;

            long mailSize = 0;            
            bool m_bResult = false;
            bool m_CrossLimitMail = false;
            
            // Junk exclusion checks the folder path for Junk in two spellings, and the mail
            // returns before anything is counted.
            if (m_objFilterOptions.IsExcludeJunkItems)
            {
                if (p_objMail.m_strFolderPath.Contains("Junk") || p_objMail.m_strFolderPath.Contains("JUNK") || p_objMail.m_strFolderPath.Contains("Junk E-mail"))
                    return;
            }

            if (File.Exists(p_objMail.m_strEMLFilePath))
            {
                FileInfo info = new FileInfo(p_objMail.m_strEMLFilePath);
                mailSize = info.Length;
            }

            // MaxMsgSize is in MB: 10 gives 10,485,760 bytes. The limit is compared with the
            // mail's Size property, not with the EML file's length.
            long m_iMaxsize = Convert.ToInt64(m_objFilterOptions.MaxMsgSize);
            m_iMaxsize = m_iMaxsize * 1024 * 1024;
            if (m_objFilterOptions.IsMaxMsgSize && m_iMaxsize < p_objMail.Size)
            {
                return;
            }
            if (m_objFolderColl.ContainsKey(p_objMail.m_objMailID.m_objFolderID.m_strFolderID))
                m_objFolder = m_objFolderColl[p_objMail.m_objMailID.m_objFolderID.m_strFolderID];

            String[] FolderPath = m_objFolder.m_folderPath.Split('\\');
            string fPath = null;

            // Root segments are removed from the mail's own path using the current folder's
            // segments, as in the contact handler.
            if (p_objMail.m_strFolderPath.Contains("IPMRoot") || p_objMail.m_strFolderPath.Contains("Top of Personal Folders"))
            {
                foreach (string path in FolderPath)
                {
                    if (!string.IsNullOrEmpty(path) && !path.Equals("IPMRoot") && !path.Equals("Top of Personal Folders"))
                    {
                        fPath = fPath + "\\" + path;
                    }
                }
                p_objMail.m_strFolderPath = fPath;
            }

            try
            {
                if (m_objFolderColl.ContainsKey(p_objMail.m_objMailID.m_objFolderID.m_strFolderID))
                    m_objFolder = m_objFolderColl[p_objMail.m_objMailID.m_objFolderID.m_strFolderID];

                if (m_objFilterOptions.FolderMapping)
                {
                    p_objMail.FolderPath = m_objFolder.m_folderPath;
                }
                // Without hierarchy, everything up to and including the mailbox name is cut from
                // the folder path. For \box.pst\Inbox\Sub with mailbox box.pst, the mail gets
                // \Inbox\Sub; a path that does not contain the mailbox name is used whole.
                if (!m_objFilterOptions.IsMaintainFoldHierarchy)
                {
                    string folder = string.Empty;
                    if (m_objFolder.m_folderPath.Contains(m_objFolder.m_strMailboxName))
                    {
                        folder = m_objFolder.m_folderPath.Substring(m_objFolder.m_folderPath.IndexOf(m_objFolder.m_strMailboxName) + m_objFolder.m_strMailboxName.Length);
                    }
                    else
                        folder = m_objFolder.m_folderPath;
                    
                    p_objMail.FolderPath = folder;
                    p_objMail.m_strFolderPath = folder;
                }

                CreateParams p_ItemCreateParams = new CreateParams();
                p_ItemCreateParams.objGenericMsgItem = p_objMail;

                if (m_objFoldExportReport.IsItemImported(m_objFolder.m_objFolderID.m_strFolderID, p_objMail.m_objMailID.m_strMailID))
                {
                    //To check is the file was already imported then remove the eml files.
                    try
                    {
                        if (System.IO.File.Exists(p_objMail.m_strEMLFilePath))
                        {
                            System.IO.File.Delete(p_objMail.m_strEMLFilePath);
                        }
                    }
                    catch (Exception exp)
                    { }
                    return;
                }
                // All attachments are dropped from the EML file, and the file is saved in place.
                if (m_objFilterOptions.IsAttachmentFilter && m_objFilterOptions.IsDetachAttachent)
                {
                    try
                    {
                        Chilkat.Email m_objEmail = new Chilkat.Email();
                        m_objEmail.LoadEml(p_objMail.m_strEMLFilePath);
                        m_objEmail.DropAttachments();
                        
                        try
                        {
                            m_objEmail.RemoveAttachmentPaths();
                        }
                        catch (Exception exp)
                        { }

                        m_objEmail.SaveEml(p_objMail.m_strEMLFilePath);

                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error(CLASS_NAME + "-> p_objReader_eGetMail: RemoveAttachmentPaths =>", ex);
                    }
                }

                // Attachments larger than MaxAttachmentSize MB are dropped one at a time; 5 gives
                // 5,242,880 bytes. The file is saved once, after the loop.
                if (m_objFilterOptions.IsAttachmentFilter && m_objFilterOptions.IsMaxAttachmentSize)
                {
                    Chilkat.Email m_objEmail = new Chilkat.Email();
                    m_objEmail.LoadEml(p_objMail.m_strEMLFilePath);
                    int i = 0;
                    for (; m_objEmail.NumAttachments > i; i++)
                    {
                        int m_iAttachmentSize = m_objEmail.GetAttachmentSize(i);
                        long m_iMaxAttachmentsize = Convert.ToInt64(m_objFilterOptions.MaxAttachmentSize);
                        m_iMaxAttachmentsize = m_iMaxAttachmentsize * 1024 * 1024;
                        if (m_iAttachmentSize > m_iMaxAttachmentsize)
                        {
                            // An attachment is dropped by index, and the next one moves into its
                            // index, so the index steps back to check that one too.
                            m_objEmail.DropSingleAttachment(i);
                            i--;
                        }
                        try
                        {
                            m_objEmail.RemoveAttachmentPaths();
                        }
                        catch (Exception exp)
                        { }
                    }
                    m_objEmail.SaveEml(p_objMail.m_strEMLFilePath);
                }
                if (m_objFilterOptions.IsAttachmentFilter && m_objFilterOptions.IsDetachAttachent)
                {
                    Chilkat.Email m_objEmail = new Chilkat.Email();
                    m_objEmail.LoadEml(p_objMail.m_strEMLFilePath);
                    m_objEmail.DropAttachments();
                    m_objEmail.SaveEml(p_objMail.m_strEMLFilePath);
                }

                //Bug 21423 : Sent Folder Check
                if (m_objFilterOptions.IsExcludeSentItems)
                {
                    if (m_objFolder.m_strFolderName.Contains("Sent"))
                    {
                        return;
                    }
                }
                //Bug 21425 : Deleted Folder Check
                if (m_objFilterOptions.IsExcludeDeletedIem)
                {
                    if (m_objFolder.m_strFolderName.Contains("Deleted Items"))
                    {
                        return;
                    }
                }

                // The size is measured again after attachment filtering, so dropping attachments
                // can move a mail below the 5 MB line.
                if (File.Exists(p_objMail.m_strEMLFilePath))
                {
                    FileInfo info = new FileInfo(p_objMail.m_strEMLFilePath);
                    mailSize = info.Length;
                }
                // Routing by EML size: up to 5,242,880 bytes goes to the second writer. Up to
                // 26,214,400 goes to m_IWriterObj, whose own success and failure events do the
                // counting. Larger mails fail with a size reason. For example, 6,000,000 bytes
                // goes to m_IWriterObj and 30,000,000 fails.
                if (mailSize > 5242880)
                {
                    if (mailSize <= 26214400)
                    {
                        m_CrossLimitMail = true;
                        m_bResult = m_IWriterObj.AddItem(m_objFolder, p_ItemCreateParams);
                    }
                    else
                    {
                        m_IsMailSizeExceeded = true;
                        m_bResult = false;
                    }
                }
                else
                {
                    m_bResult = m_IWriterObjforGoogleWriter.AddItem(m_objFolder, p_ItemCreateParams);
                }

                // The counting here covers the second writer and the oversize case; mails sent to
                // m_IWriterObj are counted by its event handlers.
                if (m_bResult && !m_CrossLimitMail)
                {
                    m_iMailCnt++;
                    if (m_objExpReport.IsHandleCreated && m_objExpReport.InvokeRequired && !m_IsProcessResumed)
                        m_objExpReport.BeginInvoke(new UpdateMailDelegate(updateMailsStatus), new object[] { m_iMailCnt, m_strCurFilePath });
                    else
                        updateMailsStatus(m_iMailCnt, m_strCurFilePath);

                    this.m_lngExportedBytes += p_objMail.Size;
                    m_iFolderExportCount++;
                    m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 1, 0, p_objMail.m_objMailID.m_strMailID, ItemType.MAIL);
                }
                else
                {
                    if (!m_CrossLimitMail)
                    {
                        m_iFoldFailCount++;
                        if (m_IsMailSizeExceeded)
                            AddFailCount(m_objFolder.m_folderPath, p_objMail.Subject, "Mail Size is More than 25 mb.");
                        else
                            AddFailCount(m_objFolder.m_folderPath, p_objMail.Subject, "Writing Failed");

                        m_objFoldExportReport.UpdateCount(m_objFolder.m_objFolderID.m_strFolderID, 0, 0, 1, null, ItemType.MAIL);
                    }
                }

                // The EML file is deleted whether or not the write succeeded.
                if (p_objMail.m_strEMLFilePath != null)
                {
                    if (File.Exists(p_objMail.m_strEMLFilePath))
                    {
                        File.Delete(p_objMail.m_strEMLFilePath);
                    }
                }
                if (File.Exists(p_objMail.m_strEMLFilePath))
                {
                    File.Delete(p_objMail.m_strEMLFilePath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> p_objReader_eGetMail: ", ex);
            }
            finally
            {
                System.GC.Collect(); 
            }
        }

        private Mail GetValidSMTP(Mail p_objMail)
        {
            Mail p_Mail = null;
            try
            {
                if (!String.IsNullOrEmpty(p_objMail.BCC))
                {
                    string[] splBCC = null;
                    if (p_objMail.BCC.Contains(";"))
                    {
                        splBCC = p_objMail.BCC.Split(';');                        
                    }
                    if (splBCC != null && splBCC.Length > 0)
                    {
                        foreach (string strBcc in splBCC)
                        {
                            if (MailIdContainsSpecialChar(strBcc))
                            {
                                Chilkat.Email m_objEmail = new Chilkat.Email();
                                m_objEmail.LoadEml(p_Mail.m_strEMLFilePath);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                m_objLogFile.Error(CLASS_NAME + "-> p_objReader_eGetMail: ", ex);
            }
            return p_Mail;
        }

        private bool MailIdContainsSpecialChar(string MailId)
        {
            bool special = false;
            try
            {
                Regex regEx = new Regex("^[a-zA-Z0-9 ]*$");
                if (regEx.IsMatch(MailId))
                {
                }
            }
            catch (Exception e)
            {
            }
            return special;
        }

        private void CheckFolderMapping(ref GenericMessageItem f_objGenericItem, ref Folder p_objFolder)
        {
            try
            {
                Mail p_objMail = (Mail)f_objGenericItem;
                if (m_objFilterOptions.FolderMapping)
                {
                    p_objMail.FolderPath = p_objFolder.m_folderPath;
                }
            }
            catch (Exception exp)
            {

            }
        }

        /// <summary>
        /// Zeroes the per-file item counts and the per-folder counts; StartConversion calls it
        /// before scanning each file.
        /// </summary>
        private void ResetCounter()
        {
            m_iMailCnt = 0;
            m_iCalCnt = 0;
            m_iDistListCnt = 0;
            m_iContactCnt = 0;
            m_iJournalCnt = 0;
            m_iTaskCnt = 0;
            m_iNoteCnt = 0;
            m_iFolderExportCount = 0;
            m_iFoldFailCount = 0;
        }

        /// <summary>
        /// Counts the grid rows whose status is not Completed, so 0 means every file finished. The
        /// worker calls it through Invoke.
        /// </summary>
        private int checkDataGridStatus()
        {
            int m_UpdateStatus = 0;
            try
            {
                foreach (DataGridViewRow dataRow in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    string strStatus = dataRow.Cells["FinalReportStatus"].Value.ToString();
                    if (strStatus != "Completed")
                        m_UpdateStatus++;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->checkDataGridStatus(): ", ex);
            }
            return m_UpdateStatus;
        }

        /// <summary>
        /// Handles a lost network once per loss. The first call raises m_IsNetLostCount to 1, so
        /// later calls do nothing until the Resume handler resets it. It disables the dialog and
        /// shows an alert. For the first matching row that is neither Completed nor Stopped, it
        /// sets the status to Resume and runs the pause handler, then enables the dialog again.
        /// </summary>
        private void UpdateMailBoxStatus(string p_strMailBoxName, bool IsInternetAvailable)
        {
            try
            {
                if (m_IsNetLostCount == 0)
                {
                    m_IsNetLostCount++;
                    m_objLogFile.Error(CLASS_NAME + " ->UpdateMailBoxStatus(): Network has been lost. Please try again later.");
                    foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                    {
                        // A row matches when its path cell contains the given name, which may be a
                        // full path or a mailbox name.
                        if (m_Dr.Cells["FinalRepFilePath"].Value.ToString().Contains(p_strMailBoxName))
                        {
                            if (this.InvokeRequired)
                            {
                                  this.Invoke(new DisableControlsDelegate(UpdateControls));
                            }
                            if (SysUtil.ShowAlert(MessageClass.strAppName, "Network has been lost. Please try again later.", Choice.OK, IconType.Information) == DialogResult.OK)
                            {
                                if (!IsInternetAvailable) //Not connected to Internet now , Show pause and close the dialog
                                {
                                    if (m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Completed" && m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Stopped")
                                    {
                                        m_Dr.Cells["FinalReportStatus"].Value = "Resume";
                                        m_objExpReport_evePauseExportProcess(m_Dr.Cells["FinalRepFilePath"].Value.ToString());
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (!IsInternetAvailable) //Not connected to Internet now , Show pause and close the dialog
                                {
                                    if (m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Completed" && m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Stopped")
                                    {
                                        m_Dr.Cells["FinalReportStatus"].Value = "Resume";
                                        m_objExpReport_evePauseExportProcess(m_Dr.Cells["FinalRepFilePath"].Value.ToString());
                                        break;
                                    }
                                }
                            }
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new EnableControlsDelegate(EnableControls));
                            }

                        }
                    }
                    Application.DoEvents();
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new EnableControlsDelegate(EnableControls));
                    }
                }

            }

            catch (Exception e)
            {
                m_objLogFile.Error(CLASS_NAME + " ->UpdateMailBoxStatus(): ", e);
            }
        }

        /// <summary>
        /// Marks the row with exactly this path as Stopped, but only while the stop flag is set and
        /// the row is not Completed.
        /// </summary>
        private void UpdateStoppedMailboxStatus(string p_strMailBoxName)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strMailBoxName)
                    {
                        if (m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Completed" && m_ISStopExportProcess)
                        {
                            m_Dr.Cells["FinalReportStatus"].Value = "Stopped";
                            break;
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " ->UpdateStoppedRows(): ", ex);
            }
        }

        /// <summary>
        /// Sets every row that is not Completed to Failed, including Pending, Pause, Resume and
        /// Stopped rows.
        /// </summary>
        private void UpdatePendingRowsToError()
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalReportStatus"].Value.ToString() != "Completed")
                        m_Dr.Cells["FinalReportStatus"].Value = "Failed";                    
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " ->UpdatePendingRowsToError(): ", ex);
            }
        }

        /// <summary>
        /// Finishes a file's row: copies all the counts, the size in MB, the duration and the
        /// Completed status into it. It then sets the overall bar to files started over total
        /// files; with 3 files, after the second it computes (2 / 3) * 100 = 66.67, cut to 66.
        /// </summary>
        private void updateFinalProgressbar(string p_strFilePath, long p_Seconds, float p_Size)
        {
            float m_fFileCounter = 0;
            int m_iFileCount = 0;
            float m_size = 0;
            try
            {
                m_size = p_Size;
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepMails"].Value = m_iMailCnt.ToString();
                        m_Dr.Cells["FinalRepContacts"].Value = m_iContactCnt.ToString();
                        m_Dr.Cells["FinalRepDistList"].Value = m_iDistListCnt.ToString();
                        m_Dr.Cells["FinalRepNotes"].Value = m_iNoteCnt.ToString();
                        m_Dr.Cells["FinalRepCalendars"].Value = m_iCalCnt.ToString();
                        m_Dr.Cells["FinalRepTasks"].Value = m_iTaskCnt.ToString();
                        m_Dr.Cells["FinalRepJournals"].Value = m_iJournalCnt.ToString();
                        m_Dr.Cells["FinalRepSize"].Value = m_size.ToString() + " MB";
                        m_Dr.Cells["FinalRepDuration"].Value = GetTime(p_Seconds);
                        m_Dr.Cells["FinalReportStatus"].Value = "Completed";

                        break;
                    }
                }
                m_fFileCounter = ((float)m_iFileCounter / m_objSelNSFDataTable.Rows.Count) * 100;
                m_iFileCount = (int)m_fFileCounter;
                // Values over 100 are capped, because setting ProgressBar.Value above Maximum
                // throws; the code takes the maximum to be 100.
                if (m_iFileCount <= 100)
                {
                    m_objExpReport.FinalProgress.Value = m_iFileCount;
                }
                else if (m_iFileCount > 100)
                {
                    m_objExpReport.FinalProgress.Value = 100;
                }
                m_objExpReport.lblPercent.Text = m_iFileCount + " %";
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateFinalProgressbar(): ", ex);
            }
        }

        /// <summary>
        /// Formats whole seconds as hours, minutes and seconds, each padded to at least two digits:
        /// 3725 s gives 01 hrs: 02 mins: 05 Sec. Hours of 100 or more keep all their digits.
        /// </summary>
        private string GetTime(long p_Seconds)
        {
            string m_strTime = "";
            try
            {
                long minutes = p_Seconds / 60;
                long hours = minutes / 60;
                long seconds = p_Seconds % 60;
                minutes = minutes % 60;

                if (hours < 10)
                    m_strTime = "0" + hours.ToString() + " hrs: ";
                else
                    m_strTime = hours.ToString() + " hrs: ";


                if (minutes < 10)
                    m_strTime = m_strTime + "0" + minutes.ToString() + " mins: ";
                else
                    m_strTime = m_strTime + minutes.ToString() + " mins: ";

                if (seconds < 10)
                    m_strTime = m_strTime + "0" + seconds.ToString() + " Sec";
                else
                    m_strTime = m_strTime + seconds.ToString() + " Sec";


            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetTime() : ", ex);
            }

            return m_strTime;
        }

        private void removeRowStatus(string p_strMailboxName, long p_Seconds)
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->removeRowStatus() : ", ex);
            }

        }

        /// <summary>
        /// Registers a folder the reader found. It makes the folder current, restarts the demo
        /// counter and cleans the path. It records the folder in m_objFolderColl and in the folder
        /// export report, and creates generic folders in the second writer. An exception before the
        /// Add leaves the folder out of the collection, so IterateFolders does not read its items.
        /// </summary>
        private void p_objReader_eGetFolder(object p_obj)
        {
            try
            {
                m_objFolder = (Folder)p_obj;            
                m_DemoExportCount = 0;

                String[] FolderPath = m_objFolder.m_folderPath.Split('\\');
                string fPath = null;
                // Three root names are removed here, including Top of Outlook data file:
                // \IPMRoot\Inbox becomes \Inbox.
                if (m_objFolder.m_folderPath.Contains("IPMRoot") || m_objFolder.m_folderPath.Contains("Top of Personal Folders") || m_objFolder.m_folderPath.Contains("Top of Outlook data file"))
                {
                    foreach (string path in FolderPath)
                    {
                        if (!string.IsNullOrEmpty(path) && !path.Equals("IPMRoot") && !path.Equals("Top of Personal Folders") && !path.Equals("Top of Outlook data file"))
                        {
                            fPath = fPath + "\\" + path;
                        }
                    }
                    m_objFolder.m_folderPath = fPath;
                }

                if (!m_IsMaintainFoldHierarchy)
                {
                    // Removes as many leading characters as two backslashes plus the mailbox name;
                    // for mailbox box.pst that is the first 9 characters.
                    string strMailBox = "\\\\" + m_strMailboxName + "";
                    m_objFolder.m_folderPath = m_objFolder.m_folderPath.Substring(strMailBox.Length);
                }
                if (m_objFilterOptions.FolderMapping)
                {
                    CheckFolderMapping(ref m_objFolder);
                }

                // Triming the Folder Path if  it exceeds 220 characters 
                if (m_objFolder.m_folderPath.Length > 220)
                {
                    TrimFolderPath(ref m_objFolder);
                }

                try
                {
                    // Dictionary.Add throws on a duplicate folder ID, and the empty catch keeps
                    // the folder first registered under that ID.
                    m_objFolderColl.Add(m_objFolder.m_objFolderID.m_strFolderID, m_objFolder);
                }
                catch (Exception exp)
                { }
                // Generic folders are created in the second writer only for non-MBOX runs that
                // have mail selected and a mail writer present.
                if (m_objFolder.m_FolderType == TORTEZA.SysMessagingItems.FolderType.FOLDER_GENERIC)
                {
                    if (m_strExportAS != ExportAS.MBOX.ToString() && m_objFilterOptions.MailSelected)
                        if (m_IWriterObj != null)
                        {
                            m_IWriterObjforGoogleWriter.AddFolder(m_objFolder);
                        }
                }

                long folderItemCnt = 0;

                // A negative item count is recorded as 0. The row also carries the destination
                // user ID used in G Suite runs.
                folderItemCnt = (m_objFolder.FolderItemCount > 0 ? (long)m_objFolder.FolderItemCount : 0);
                m_objFoldExportReport.AddFolderEntry(m_objFolder.m_objFolderID.m_strFolderID);
                m_objFoldExportReport.AddRow(m_objFolder.m_objFolderID.m_strFolderID, m_objFolder.m_folderPath, m_strDestO365UserId, folderItemCnt, 0, 0);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> p_objReader_eGetFolder: ", ex);
            }
        }
        
        /// <summary>
        /// Shortens a folder path over 220 characters to the mailbox, a fixed label folder and the
        /// leaf name, and logs the original and the new path to the trim CSV. The CSV is opened on
        /// the first call for a mailbox, and again on later calls until some path has needed the
        /// final cut.
        /// </summary>
        private void TrimFolderPath(ref Folder p_objFolder)
        {
            string m_strTrimmedFolderPath = null;
            try
            {
                string m_strOriginalPath = p_objFolder.m_folderPath;
                if (m_trimmedFoledCount == 0)
                {
                    CreateCSVForTrimFolder(p_objFolder.m_strMailboxName);                    
                }
                // The new path is "\\mailbox\\PrinoVex Long Folder Path\\leaf". If that is still
                // over 220 characters, it is cut to exactly 220.
                if (p_objFolder.m_folderPath.Length > 220)
                {
                    m_strTrimmedFolderPath = "\\" +  p_objFolder.m_strMailboxName +  "\\PrinoVex Long Folder Path\\";
                    string f_FolderName = p_objFolder.m_folderPath.Substring(p_objFolder.m_folderPath.LastIndexOf('\\') + 1);
                    m_strTrimmedFolderPath += f_FolderName;
                    if (m_strTrimmedFolderPath.Length > 220)
                    {
                        // Cuts the path to exactly 220 characters: a 260-character path loses 40
                        // and keeps Substring(0, 220). Only this case raises m_trimmedFoledCount.
                        int length = m_strTrimmedFolderPath.Length - 220;
                        m_strTrimmedFolderPath = m_strTrimmedFolderPath.Substring(0, (m_strTrimmedFolderPath.Length - length));
                        m_trimmedFoledCount++;
                    }
                    p_objFolder.m_folderPath = m_strTrimmedFolderPath;
                }
                if (m_objTextTrimFolderWriter != null)
                {
                    StringBuilder strb = new StringBuilder();
                    strb.Append(m_strOriginalPath + ",");
                    strb.Append(p_objFolder.m_folderPath);
                    m_objTextTrimFolderWriter.WriteLine(strb);
                    m_objTextTrimFolderWriter.Flush();
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "-> p_objReader_eGetFolder: ", exp);
            }
        }
        
        /// <summary>
        /// Opens the trim CSV in ExportReport\TrimmedFolderReport under the startup path, named
        /// from the account plus a timestamp joined with underscores. A new file gets the header
        /// line; an existing one (same account, same second) is appended to without it.
        /// Encoding.UTF8 writes a byte order mark at the start of a new file.
        /// </summary>
        private void CreateCSVForTrimFolder(string p_AccountName)
        {
            try
            {
                string m_ExportDirectory = null;
                if (m_objTextTrimFolderWriter != null)
                    m_objTextTrimFolderWriter.Close();
                m_ExportDirectory = System.Windows.Forms.Application.StartupPath + "\\ExportReport\\TrimmedFolderReport";
                if (!Directory.Exists(m_ExportDirectory))
                    Directory.CreateDirectory(m_ExportDirectory);
                m_ExportDirectory = m_ExportDirectory + "\\" + p_AccountName + DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second + "_TrimFolder.csv";
                if (!File.Exists(m_ExportDirectory))
                {
                    m_objTextTrimFolderWriter = new StreamWriter(new FileStream(m_ExportDirectory, FileMode.Create), System.Text.Encoding.UTF8);
                    m_objTextTrimFolderWriter.WriteLine("Original Path, Trimmed Path");
                }
                else
                {
                    m_objTextTrimFolderWriter = new StreamWriter(new FileStream(m_ExportDirectory, FileMode.Append), System.Text.Encoding.UTF8);
                }

           }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "-> CreateCSVForTrimFolder: ", ex);
            }
        }

        /// <summary>
        /// Applies the folder name map to a path. If the folder's own name is mapped, the folder is
        /// renamed and every path segment equal to the old name is replaced; otherwise each mapped
        /// segment is replaced. The path is rebuilt from the non-empty segments, each with a
        /// leading backslash, so with Inbox mapped to Mail, \box\Inbox\Old becomes \box\Mail\Old.
        /// </summary>
        private void CheckFolderMapping(ref Folder p_objSysFolder)
        {
            char[] charSeparators = new char[] { '\\' };
            string m_strReplaceValue = "";
            string m_strReplacedString = p_objSysFolder.m_strFolderName;
            string[] tokens = p_objSysFolder.m_folderPath.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
            string m_strFinalPath = null;

            try
            {
                if (m_objFilterOptions.FolderMapping)
                {
                    if (m_objFilterOptions.objMapFoldDictionary.ContainsKey(p_objSysFolder.m_strFolderName))
                    {
                        m_objFilterOptions.objMapFoldDictionary.TryGetValue(m_strReplacedString, out m_strReplaceValue);
                        if (!string.IsNullOrEmpty(m_strReplaceValue))
                            p_objSysFolder.m_strFolderName = m_strReplaceValue;

                        for (int i = 0; i < tokens.Length; i++)
                        {
                            if (tokens[i] == m_strReplacedString)
                            {
                                tokens[i] = m_strReplaceValue;
                            }
                            if (string.IsNullOrEmpty(m_strFinalPath))
                                m_strFinalPath = m_strFinalPath + "\\" + tokens[i];
                            else
                                m_strFinalPath = m_strFinalPath + "\\" + tokens[i];
                        }
                        p_objSysFolder.m_folderPath = m_strFinalPath;
                    }
                    else
                    {
                        for (int i = 0; i < tokens.Length; i++)
                        {
                            if (m_objFilterOptions.objMapFoldDictionary.ContainsKey(tokens[i]))
                            {
                                m_objFilterOptions.objMapFoldDictionary.TryGetValue(tokens[i], out m_strReplaceValue);
                                tokens[i] = m_strReplaceValue;
                            }
                            if (string.IsNullOrEmpty(m_strFinalPath))
                                m_strFinalPath = m_strFinalPath + "\\" + tokens[i];
                            else
                                m_strFinalPath = m_strFinalPath + "\\" + tokens[i];
                        }
                        p_objSysFolder.m_folderPath = m_strFinalPath;
                    }   
                }
            }
            catch (Exception ex)
            { }

        }
        
        /// <summary>
        /// The reported name replaces m_strMailboxName, which eGetFolder uses to strip the mailbox
        /// prefix from folder paths.
        /// </summary>
        private void p_objReader_eGetMailbox(object p_obj)
        {
            Mailbox p_objMailBox = (Mailbox)p_obj;
            m_strMailboxName = p_objMailBox.m_strMailboxName;
            // Each new mailbox closes and drops the trim writer. The next trimmed folder then opens
            // a fresh trim CSV.
            if (m_objTextTrimFolderWriter != null)
                m_objTextTrimFolderWriter.Close();
            m_objTextTrimFolderWriter = null;
        }
        
        /// <summary>
        /// Moves the bar and the label only forward and ignores lower values, so the 100 set on
        /// Stop stays.
        /// </summary>
        private void updatePercentage(int p_Percent)
        {
            try
            {
                if (m_objExpReport.FinalProgress.Value < p_Percent)
                {
                    m_objExpReport.FinalProgress.Value = p_Percent;
                    m_objExpReport.lblPercent.Text = Convert.ToString(p_Percent) + " %";
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->UpdatePercentage(): ", ex);
            }
        }

        /// <summary>
        /// End-of-run state of the dialog: OK enabled, Cancel hidden, Export shown.
        /// </summary>
        private void enableOkButton()
        {
            try
            {
                m_objExpReport.btnOk.Enabled = true;
                m_objExpReport.btnCancel.Visible = false;
                m_objExpReport.btnExport.Visible = true;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->enableOkButton(): ", ex);
            }
        }

        private void EnableCancelButton()
        {
            try
            {
                m_objExpReport.btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->EnableCancelButton(): ", ex);
            }
        }

        /// <summary>
        /// Writes the mail count into the first row whose path cell equals the given path. The
        /// calendar, note, contact, distribution list, task and journal versions below do the same
        /// for their own columns.
        /// </summary>
        private void updateMailsStatus(int p_MailCount, string p_strMailBoxName)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strMailBoxName)
                    {
                        m_Dr.Cells["FinalRepMails"].Value = p_MailCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateMailsStatus: ", ex);
            }
        }

        private void updateFinalStatus(int p_CalCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalReportStatus"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalReportStatus"].Value = "InProgress";
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateFinalStatus: ", ex);
            }

        }

        private void updateCalStatus(int p_CalCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepCalendars"].Value = p_CalCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateCalStatus: ", ex);
            }

        }

        private void updateNoteStatus(int p_NoteCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepNotes"].Value = p_NoteCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateNoteStatus: ", ex);
            }
        }

        private void updateContactStatus(int p_ContactCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepContacts"].Value = p_ContactCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateContactStatus: ", ex);
            }

        }

        private void updateDistListStatus(int p_DistListCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepDistList"].Value = p_DistListCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateDistListStatus: ", ex);
            }

        }
        
        private void updateTaskStatus(int p_TaskCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepTasks"].Value = p_TaskCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateTaskStatus: ", ex);
            }
        }

        private void updateJournalStatus(int p_JournalCount, string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalRepJournals"].Value = p_JournalCount.ToString();
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->updateTaskStatus: ", ex);
            }
        }

        /// <summary>
        /// Sets the status cell of the file's row to Pause when its scan starts.
        /// </summary>
        private void addInitialRow(string p_strFilePath)
        {
            try
            {
                foreach (DataGridViewRow m_Dr in m_objExpReport.dtGrdVwFinalReport.Rows)
                {
                    if (m_Dr.Cells["FinalRepFilePath"].Value.ToString() == p_strFilePath)
                    {
                        m_Dr.Cells["FinalReportStatus"].Value = "Pause";
                        break;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->addInitialRow: ", ex);
            }
        }

        /// <summary>
        /// Finds the writer factory class and DLL in the encrypted writer XML next to the assembly.
        /// Names are compared case-insensitively; when a version is given, the Version attribute
        /// must match too. The first matching node wins. If the file is missing, cannot be
        /// decrypted or has no match, both outputs stay empty.
        /// </summary>
        private void GetClassNameFromWriterXMLFile(string p_WriterName, out string p_FactoryClassName, out string p_DllName, string p_Version)
        {
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            FileProtection m_objFileProtection = null;
            XmlDocument m_xmldoc = null;
            XmlNodeList m_xmlnode = null;
            try
            {
                string m_strXmlPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\XML\\" + MessageClass.WriterXmlFilePath;
                if (File.Exists(m_strXmlPath))
                {
                    m_objFileProtection = new FileProtection();
                    string strDecryptedXml = m_objFileProtection.DecryptXMLFile(m_strXmlPath);
                    if (!string.IsNullOrEmpty(strDecryptedXml))
                    {
                        m_xmldoc = new XmlDocument();
                        m_xmldoc.LoadXml(strDecryptedXml);
                        m_xmlnode = m_xmldoc.GetElementsByTagName(MessageClass.WriterXMLTagName);

                        foreach (XmlNode node in m_xmlnode)
                        {
                            if (node != null && (node.Name.ToLower() == MessageClass.WriterXMLTagName.ToLower())
                                && (null != node.Attributes[RdrWriXMlAttributes.Name]) && (null != node.Attributes[RdrWriXMlAttributes.Dll]) && (null != node.Attributes[RdrWriXMlAttributes.ClassName]))
                            {
                                if (string.Empty == p_Version)
                                {
                                    if (node.Attributes[RdrWriXMlAttributes.Name].Value.ToLower() == p_WriterName.ToLower())
                                    {
                                        p_FactoryClassName = node.Attributes[RdrWriXMlAttributes.ClassName].Value;
                                        p_DllName = node.Attributes[RdrWriXMlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (node.Attributes[RdrWriXMlAttributes.Name].Value.ToLower() == p_WriterName.ToLower()
                                        && node.Attributes[RdrWriXMlAttributes.Version].Value.ToLower() == p_Version.ToLower())
                                    {
                                        p_FactoryClassName = node.Attributes[RdrWriXMlAttributes.ClassName].Value;
                                        p_DllName = node.Attributes[RdrWriXMlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(CLASS_NAME + "->GetClassNameFromWriterXMLFile: ", exp);
            }
        }
        
        /// <summary>
        /// Finds the reader factory in the encrypted reader XML in the same way. Exchange_Import
        /// selects the node named by Common.Strings.ReaderName, and any other Export_Type value, G
        /// Suite included, selects the PST reader node. Errors are swallowed and leave both outputs
        /// empty.
        /// </summary>
        private void GetClassNameFromReaderXMLFile(out string p_FactoryClassName, out string p_DllName)
        {
            p_FactoryClassName = "";
            p_DllName = "";
            FileProtection m_objFileProtection = null;
            XmlDocument m_xmldoc = null;


            try
            {
                string m_strXmlPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\XML\\" + MessageClass.ReaderXmlFilePath;
                if (File.Exists(m_strXmlPath))
                {
                    m_objFileProtection = new FileProtection();
                    string strDecryptedXml = m_objFileProtection.DecryptXMLFile(m_strXmlPath);
                    if (!string.IsNullOrEmpty(strDecryptedXml))
                    {
                        m_xmldoc = new XmlDocument();
                        m_xmldoc.LoadXml(strDecryptedXml);
                        XmlNodeList m_xmlnode = m_xmldoc.GetElementsByTagName(MessageClass.ReaderXMLTagName);

                        foreach (XmlNode node in m_xmlnode)
                        {
                            if (node != null && (node.Name.ToLower() == MessageClass.ReaderXMLTagName.ToLower())
                                && (null != node.Attributes[RdrWriXMlAttributes.Name]) && (null != node.Attributes[RdrWriXMlAttributes.Dll]) && (null != node.Attributes[RdrWriXMlAttributes.ClassName]))
                            {
                                if (this.Export_Type == ExchangeImportExport.Exchange_Import)
                                {
                                    if (node.Attributes[RdrWriXMlAttributes.Name].Value.ToLower() == Common.Strings.ReaderName.ToLower())
                                    {
                                        p_FactoryClassName = node.Attributes[RdrWriXMlAttributes.ClassName].Value;
                                        p_DllName = node.Attributes[RdrWriXMlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (node.Attributes[RdrWriXMlAttributes.Name].Value.ToLower() == ReaderNames.PSTReader.ToLower())
                                    {
                                        p_FactoryClassName = node.Attributes[RdrWriXMlAttributes.ClassName].Value;
                                        p_DllName = node.Attributes[RdrWriXMlAttributes.Dll].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            { }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Standard designer dispose: it releases the components container when disposing, then
        /// disposes the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer controls: PanelMiddle holds the options panel, and PanelBottom holds the
        /// Previous and Export buttons.
        /// </summary>
        private IContainer components = null;
        private Panel PanelBottom;
        private Button BtnExport;
        private Panel PanelMiddle;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolTip toolTip1;
        private Button btnPrevious;

        /// <summary>
        /// Builds the layout: a one-column table whose rows split the height about 89 to 11 percent
        /// between PanelMiddle and PanelBottom. The ampersands in the button texts give Alt+E and
        /// Alt+P as mnemonics, and both click events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.PanelBottom = new Panel();
            this.BtnExport = new Button();
            this.PanelMiddle = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.toolTip1 = new ToolTip(this.components);
            this.btnPrevious = new Button();
            this.PanelBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBottom
            // 
            this.PanelBottom.Controls.Add(this.BtnExport);
            this.PanelBottom.Controls.Add(this.btnPrevious);
            this.PanelBottom.Dock = DockStyle.Fill;
            this.PanelBottom.Location = new Point(0, 533);
            this.PanelBottom.Margin = new Padding(0);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.Size = new Size(1000, 67);
            this.PanelBottom.TabIndex = 2;
            // 
            // BtnExport
            // 
            this.BtnExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnExport.BackColor = Color.White;
            this.BtnExport.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.BtnExport.ForeColor = Color.MidnightBlue;
            this.BtnExport.Location = new Point(877, 21);
            this.BtnExport.Name = "BtnExport";
            this.BtnExport.Size = new Size(96, 29);
            this.BtnExport.TabIndex = 15;
            this.BtnExport.Text = "&Export";
            this.toolTip1.SetToolTip(this.BtnExport, "Start Exporting (Alt+E)");
            this.BtnExport.UseVisualStyleBackColor = false;
            this.BtnExport.Click += new EventHandler(this.BtnExport_Click);
            // 
            // PanelMiddle
            // 
            this.PanelMiddle.Dock = DockStyle.Fill;
            this.PanelMiddle.Location = new Point(0, 0);
            this.PanelMiddle.Margin = new Padding(0);
            this.PanelMiddle.Name = "PanelMiddle";
            this.PanelMiddle.Size = new Size(1000, 533);
            this.PanelMiddle.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.PanelMiddle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.PanelBottom, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 88.88889F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
            this.tableLayoutPanel1.Size = new Size(1000, 600);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrevious.BackColor = Color.White;
            this.btnPrevious.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.ForeColor = Color.MidnightBlue;
            this.btnPrevious.Location = new Point(746, 21);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(96, 29);
            this.btnPrevious.TabIndex = 14;
            this.btnPrevious.Text = "<< &Previous";
            this.toolTip1.SetToolTip(this.btnPrevious, "Go to previous step (Alt+P)");
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // SecondStepUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImage = MailMigrationWizard.Properties.Resources.panelBack;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SecondStepUserControl";
            this.Size = new Size(1000, 600);
            this.Load += new EventHandler(this.SecondStepUserControl_Load);
            this.PanelBottom.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }        
}
