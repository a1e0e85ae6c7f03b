/*
 * MainForm is the wizard's main window. Its constructor checks the licence type and activation
 * code, shows a timed splash, and then loads the add-files control into panel_Main for the
 * designer's Scan_Type_Filter, running the prerequisite check first when the IsFirstRun setting is
 * "true". Menu items, toolbar buttons and keyboard shortcuts lead to the same handlers.
 * ProcessCmdKey turns keys into commands through m_dictShortcutKeys, and Home puts a cached step
 * control back into panel_Main. On closing, the user confirms unless a cancel or completed flag is
 * set; then temporary folders are deleted and other instances may be killed. Several helpers pick
 * a version-specific Interop.Domino.dll from the installed Notes version, and one copies support
 * files into the Notes folder and registers a COM library there.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MailMigrationWizard
{
    public partial class MainForm : MailMigrationWizard.UserDefineProperties
    {
        /// <summary>
        /// GetOutlookBitFormat returns this value, with x86 as the default when nothing better is
        /// found. checkPrerequisite compares it with the process bitness to choose the Program
        /// Files folder.
        /// </summary>
        public enum OUTLOOK_BITNESS
        {
            x86 = 0,
            x64 = 1
        }
        /// <summary>
        /// Used as the prefix of most log messages written from this class.
        /// </summary>
        private string CLASS_NAME = "MainForm";
        private static Logger.ExceptionLogger m_LogObj = new Logger.ExceptionLogger("MainForm");
        /// <summary>
        /// A static log4net logger shared by all instances. Informational markers, such as the
        /// Notes version and a successful registration, are also written at Error level.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("MainForm");
        /// <summary>
        /// A pointer size of 8 bytes means this is a 64-bit process. The Outlook bitness and
        /// Program Files checks below rely on this.
        /// </summary>
        private bool is64BitProcess = (IntPtr.Size == 8);
        /// <summary>
        /// Set in the constructor from the licence type. MainForm_Load reads it for the title and
        /// the Buy controls, and it is passed to each FirstStepUsrCntrl created here.
        /// </summary>
        public bool m_IsDemoVersion = false;

        /// <summary>
        /// Created by the parameterless LaunchApplication or by Home. It is kept after creation, so
        /// Home re-adds the same instance rather than building a new one.
        /// </summary>
        public MailMigrationWizard.UserControls.FirstStepUsrCntrl m_objFirstStepUsrCntrl = null;
        internal MailMigrationWizard.UserControls.AddFileUserControls.ExchangeImprotExportCtrl m_objExchangeImportExportCtrl = null;
        /// <summary>
        /// The add-files control built by LoadAddFileAndFolderCtrl and reused by Home for GSuite
        /// export. ProcessCmdKey checks it for null before its add-file, folder, remove and next
        /// commands.
        /// </summary>
        internal MailMigrationWizard.UserControls.AddFileUserControls.ExchangeImprotExportCtrl m_objExchangeImpExpCtrl = null;
        internal MailMigrationWizard.UserControls.ExchangeUsrCntrl m_objExchangeUserCtrl = null;

        /// <summary>
        /// Only read in ProcessCmdKey. While it is null, the previous and export shortcuts do
        /// nothing.
        /// </summary>
        public MailMigrationWizard.UserControls.SecondStepUserControl m_objSecondStepUsrCntrl = null;

        /// <summary>
        /// This flag and m_bIsCancel are read only by MainForm_FormClosing. If either is true, the
        /// close confirmation is skipped, but the temporary-folder cleanup and the instance check
        /// still run.
        /// </summary>
        public bool m_IsCompleted = false;
        public bool m_bIsCancel = false;

        private string m_strLNVersion = "";

        /// <summary>
        /// The key is the whole keyData value cast to int, modifier bits included. A shortcut such
        /// as Alt+B therefore needs its entry stored as the combined (int)(Keys.Alt | Keys.B). The
        /// value is a command name matched case-insensitively in ProcessCmdKey.
        /// </summary>
        internal Dictionary<int, string> m_dictShortcutKeys = new Dictionary<int, string>();

        internal ScanTypeFilter scanFilter;
        internal bool m_bTestFlag = false;

        /// <summary>
        /// The whole startup sequence, including the splash wait and loading the first control into
        /// panel_Main, runs inside this constructor. It finishes before the form is shown and
        /// before MainForm_Load runs.
        /// </summary>
        public MainForm(string p_LicType, string p_actCode)
        {
            // The designer sets AccessToFileSystem, Outlook, Redemption and Scan_Type_Filter. It
            // must run before SetPropertiesMaintainer, which copies those values.
            InitializeComponent();

           // Any exception in SetPropertiesMaintainer is swallowed. In that case the static copies
           // it sets keep whatever values they had before.
           SetPropertiesMaintainer();

            // If there is no resource manager, the map stays empty and ProcessCmdKey resolves no
            // shortcut commands.
            if (Common.ClassObjects.ResourceStrManager != null) {
                // This assigns a reference to the resource manager's own dictionary, so both names
                // refer to the same map from here on.
                m_dictShortcutKeys = Common.ClassObjects.ResourceStrManager.m_dictShortcutKeys;
            }

            try
            {
                // A missing or unparsable RunMultipleInstances setting leaves the menu item
                // unchecked.
                runMultipleInstancesToolStripMenuItem.Checked = bool.Parse(Settings.GetSettingValue("RunMultipleInstances"));
            }
            catch (Exception ex)
            {
                runMultipleInstancesToolStripMenuItem.Checked = false;
            }

            // The licence type is compared case-insensitively. A demo licence accepts activation
            // code "100" or "101". A full licence shows the activation message only for "101" and
            // starts quietly for "100". Any other code or type closes the form.
            if (p_LicType.ToUpper() == "DEMO")
            {
                m_IsDemoVersion = true;
                if (p_actCode == "100" || p_actCode == "101")
                {
                    DisplaySplashScreen();
                    // Scan_Type_Filter comes from the designer, where it is set to PST, so the
                    // add-files step for PST is loaded.
                    LaunchApplication(Scan_Type_Filter);
                }
                else
                {
                    // The constructor is still running when Close is called here.
                    this.Close();
                }
            }
            else if (p_LicType.ToUpper() == "FULL")
            {
                m_IsDemoVersion = false;
                if (p_actCode == "101")
                {
                    // A full licence with code "101" shows the activation message before the
                    // splash. Code "100" goes straight to the splash.
                    SysFramework.Tools.SysUtil.ShowAlert(MessageClass.strAppName, "License activated successfully.");
                    DisplaySplashScreen();
                    LaunchApplication(Scan_Type_Filter);
                }
                else if (p_actCode == "100")
                {
                    DisplaySplashScreen();
                    LaunchApplication(Scan_Type_Filter);
                }
                else
                {
                    this.Close();
                }
            }
            else
            {
                // Any licence type other than DEMO or FULL, for example an empty string, shows an
                // error and closes.
                SysFramework.Tools.SysUtil.ShowAlert(MessageClass.strAppName, "Error occurs while license validation.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Error);
                this.Close();
            }
        }


        /// <summary>
        /// Copies the form's properties into static fields of PropertiesMaintainer, so other
        /// classes can read them without holding this form. The designer sets AccessToFileSystem,
        /// Outlook, Redemption and Scan_Type_Filter. GoogleApps and
        /// ExchangeServerConnectionUIVisibility keep whatever values the base class gives them.
        /// </summary>
        private void SetPropertiesMaintainer() {
            try {
                Classes.PropertiesMaintainer.ExchangeServerConnectionVisibility = this.ExchangeServerConnectionUIVisibility;
                Classes.PropertiesMaintainer.m_AddFileScanFilter = this.Scan_Type_Filter;
                Classes.PropertiesMaintainer.m_AccessToFileSystem = this.AccessToFileSystem;
                Classes.PropertiesMaintainer.m_Outlook = this.Outlook;
                Classes.PropertiesMaintainer.m_GoogleApps = this.GoogleApps;
                Classes.PropertiesMaintainer.m_Redemption = this.Redemption;
            } catch (Exception) { }                
        }

        /// <summary>
        /// This is the fallback for scan filters that have no branch in the other overload. It
        /// creates and docks the first-step control and stores it for Home, and it repeats the
        /// first-run check and removes the saved step-data files.
        /// </summary>
        public void LaunchApplication()
        {
            try
            {
                m_objFirstStepUsrCntrl = new UserControls.FirstStepUsrCntrl(this, m_IsDemoVersion);
                this.m_objFirstStepUsrCntrl.Dock = DockStyle.Fill;

                this.DoubleBuffered = true;

                // Loads the log4net configuration from the application's config file. Both
                // LaunchApplication overloads call it, so logging is configured whichever path
                // runs.
                log4net.Config.XmlConfigurator.Configure();
                // A missing IsFirstRun key makes ToUpper throw, and the catch below logs it. In
                // that case no prerequisite check runs and the step-data files are not deleted.
                string p_strFirstRun = System.Configuration.ConfigurationManager.AppSettings["IsFirstRun"].ToUpper();
                if (p_strFirstRun.ToUpper() == "TRUE".ToUpper())
                {
                    checkPrerequisite(false);
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                    // The indexer returns null if the IsFirstRun key is missing from the file.
                    // Setting Value then throws, and the catch logs it after checkPrerequisite has
                    // already run.
                    config.AppSettings.Settings["IsFirstRun"].Value = "false";
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    // RefreshSection makes later AppSettings reads see "false" in this run.
                    // Without it, they would still return the cached "true".
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                }

                // Step data saved by an earlier run is removed, so every launch starts the wizard
                // with empty steps.
                if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "MaintainSecondStepData.lnf")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "MaintainSecondStepData.lnf"));
                }

                if (System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "MaintainFirstStepData.lnf")))
                {
                    System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "MaintainFirstStepData.lnf"));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->LaunchApplication()", ex);
            }
        }

        /// <summary>
        /// Dispatches on the scan filter. PST, OST, LiveExchange and EDB set a reader name and then
        /// load the add-files control; for example, OST sets "Exchange Offline Storage". MSG, MBOX,
        /// EML and DXL do nothing, so panel_Main stays empty. Any filter not listed falls through
        /// to the parameterless overload.
        /// </summary>
        public void LaunchApplication(ScanTypeFilter p_scanTypeFilter)
        {
            try
            {
                log4net.Config.XmlConfigurator.Configure();
                string p_strFirstRun = System.Configuration.ConfigurationManager.AppSettings["IsFirstRun"].ToUpper();
                if (p_strFirstRun.ToUpper() == "TRUE".ToUpper())
                {
                    // The prerequisite check runs only while IsFirstRun is "true". After that, the
                    // flag is saved as "false", so later runs skip the check unless the user asks
                    // for it from the menu.
                    checkPrerequisite(false);
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                    config.AppSettings.Settings["IsFirstRun"].Value = "false";
                    config.Save();
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                }

                // Common.Strings.ReaderName is set before the add-files control is constructed.
                if (p_scanTypeFilter == ScanTypeFilter.PST)
                {
                    Common.Strings.ReaderName = "Microsoft Outlook";
                    LoadAddFileAndFolderCtrl();
                }
                else if (p_scanTypeFilter == ScanTypeFilter.OST)
                {
                    Common.Strings.ReaderName = "Exchange Offline Storage";
                    LoadAddFileAndFolderCtrl();
                }
                else if (p_scanTypeFilter == ScanTypeFilter.MSG
                           || p_scanTypeFilter == ScanTypeFilter.MBOX)
                {
                }
                else if (p_scanTypeFilter == ScanTypeFilter.LiveExchange)
                {
                    Common.Strings.ReaderName = "Microsoft Exchange Server";
                    LoadAddFileAndFolderCtrl();
                }
                else if (p_scanTypeFilter == ScanTypeFilter.EML)
                {
                }
                else if (p_scanTypeFilter == ScanTypeFilter.EDB)
                {
                    Common.Strings.ReaderName = "Microsoft Exchange Server";
                    LoadAddFileAndFolderCtrl();
                }
                else if (p_scanTypeFilter == ScanTypeFilter.DXL)
                {
                }
                else
                {
                    LaunchApplication();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->LaunchApplication()", ex);
            }
        }

        /// <summary>
        /// Builds the add-files control for the base class's Export_Type and docks it into
        /// panel_Main. Controls.Add does not clear the panel, so a second call would stack another
        /// control on top. Exceptions here are swallowed without logging.
        /// </summary>
        private void LoadAddFileAndFolderCtrl()
        {
            String functionName = "LoadAddFileAndFolderCtrl";
            try
            {
                // The start marker is logged at Error level.
                m_objLogFile.Error(MessageClass.strAppName + " Start Migration" + DateTime.Now.ToString());

                // The control is cached in m_objExchangeImpExpCtrl so the Home button can put the
                // same instance back with its state intact.
                m_objExchangeImpExpCtrl = new UserControls.AddFileUserControls.ExchangeImprotExportCtrl(Export_Type, this);
                this.m_objExchangeImpExpCtrl.Dock = DockStyle.Fill;

                this.panel_Main.Controls.Add(this.m_objExchangeImpExpCtrl);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the Notes version from the registry and copies the matching interop assembly into
        /// the startup folder as Interop.Domino.dll. For example, "Lotus.NotesSession.6.53" picks
        /// Assembly\6.53\Interop.Domino.dll. An empty or unknown version picks Assembly\Default.
        /// Unlike LoadDominoAssembly, an existing copy is replaced.
        /// </summary>
        private void LoadDominoDll()
        {
            string strAppPath = "";
            string dllPath = "";
            string LNversion;
            try
            {
                strAppPath = Application.StartupPath;
                LNversion = ReadRegistry();
                m_objLogFile.Error(CLASS_NAME + "->LN Version: " + LNversion);
                switch (LNversion)
                {
                    case "Lotus.NotesSession.6.5":
                        dllPath = Path.Combine(strAppPath, @"Assembly\6.5\Interop.Domino.dll");
                        break;
                    case "Lotus.NotesSession.6.53":
                        dllPath = Path.Combine(strAppPath, @"Assembly\6.53\Interop.Domino.dll");
                        break;
                    case "Lotus.NotesSession.7.0":
                        dllPath = Path.Combine(strAppPath, @"Assembly\7.0\Interop.Domino.dll");
                        break;
                    default:
                        dllPath = Path.Combine(strAppPath, @"Assembly\Default\Interop.Domino.dll");
                        break;
                }
                // Nothing is copied when the chosen source file is absent.
                if (File.Exists(dllPath))
                {
                    try
                    {
                        // File.Copy without overwrite throws if the target exists, so the old copy
                        // is deleted first. If the delete fails, the copy throws and the outer
                        // catch ends the method quietly.
                        if (File.Exists(Path.Combine(strAppPath, "Interop.Domino.dll")))
                            File.Delete(Path.Combine(strAppPath, "Interop.Domino.dll"));
                    }
                    catch (Exception delex)
                    {
                    }
                    File.Copy(dllPath, Path.Combine(strAppPath, "Interop.Domino.dll"));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Application.DoEvents lets the splash paint and respond to messages during the wait. The
        /// 50 ms sleep keeps the loop from spinning, giving roughly 100 passes over the 5000 ms.
        /// </summary>
        private void DisplaySplashScreen()
        {
            try
            {
                // The splash stays up for 5 seconds (5000 ms), its messages handled meanwhile,
                // before the main form continues constructing.
                Splash objSplash = new Splash();
                objSplash.Show();
                DateTime dtSplashEnd = DateTime.Now.AddMilliseconds(5000);
                while (DateTime.Now < dtSplashEnd)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                objSplash.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm->DisplaySplashScreen(): " + ex.Message);
                m_objLogFile.Error("MainForm->DisplaySplashScreen(): " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies four support files from the startup folder into the given Notes folder,
        /// overwriting existing copies and skipping any that are absent. It then registers
        /// PrinoVexInternal.dll from that folder with regsvr32. The result is true once regsvr32
        /// has exited; its exit code is not read.
        /// </summary>
        private bool RegisterLNCOM(string p_strLotusNotesPath)
        {
            bool retValue = false;
            string strAppPath = "";
            try
            {
                strAppPath = Application.StartupPath;

                //Copy Library files from Application directory to Lotus directory.
                if (File.Exists(Path.Combine(strAppPath, "ChilkatRelDll.lib")))
                    File.Copy(Path.Combine(strAppPath, "ChilkatRelDll.lib"), Path.Combine(p_strLotusNotesPath, "ChilkatRelDll.lib"), true);

                if (File.Exists(Path.Combine(strAppPath, "CkBaseRelDll.lib")))
                    File.Copy(Path.Combine(strAppPath, "CkBaseRelDll.lib"), Path.Combine(p_strLotusNotesPath, "CkBaseRelDll.lib"), true);

                if (File.Exists(Path.Combine(strAppPath, "lcppn.dll")))
                    File.Copy(Path.Combine(strAppPath, "lcppn.dll"), Path.Combine(p_strLotusNotesPath, "lcppn.dll"), true);

                if (File.Exists(Path.Combine(strAppPath, "PrinoVexInternal.dll")))
                    File.Copy(Path.Combine(strAppPath, "PrinoVexInternal.dll"), Path.Combine(p_strLotusNotesPath, "PrinoVexInternal.dll"), true);

                try
                {
                    string strLNDLLPath = Path.Combine(p_strLotusNotesPath, "PrinoVexInternal.dll");
                    // "/s" runs regsvr32 silently. The path is quoted so a Notes folder containing
                    // spaces stays a single argument.
                    string Argument = "/s \"" + strLNDLLPath + "\"";
                    // WaitForExit blocks the UI thread until regsvr32 finishes.
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();

                    proc.StartInfo.FileName = "regsvr32.exe";
                    proc.StartInfo.Arguments = Argument;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.Start();
                    proc.WaitForExit();
                    proc.Close();

                    retValue = true;

                    m_objLogFile.Error(CLASS_NAME + "->RegisterLNCOM(): \"PrinoVexInternal.dll\" registered successfully.");
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->RegisterLNCOM()", ex);
            }
            return retValue;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // A demo licence keeps the Buy button and menu item. A full licence hides the button
            // and disables the menu item.
            if (m_IsDemoVersion)
            {
                this.Text = MessageClass.strProdName + " - Demo Version";
            }
            else
            {
                this.Text = MessageClass.strProdName + " - Full Version";
                this.BuyToolStripBtn.Visible = false;
                this.BuyToolStripMenuItem.Enabled = false;
            }

            // This overrides the designer's Fixed3D border and disabled maximize box, so the
            // window opens resizable and fills the primary screen's working area.
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.WindowState = FormWindowState.Maximized;
            this.Bounds = Screen.PrimaryScreen.WorkingArea;
            this.MaximizeBox = true;
            // Home starts disabled because the first step is already showing.
            HomeToolStripBtn.Enabled = false;
        }

        /// <summary>
        /// Opens HKEY_CLASSES_ROOT\Lotus.NotesSession\CurVer and returns the data of the first
        /// value listed, for example "Lotus.NotesSession.7.0". It returns an empty string when the
        /// key is missing or reading fails. The switches in LoadDominoDll send an empty string to
        /// the Default folder.
        /// </summary>
        public string ReadRegistry()
        {
            string methodName = "ReadRegistry()";
            string versionValue = string.Empty;
            string keyPath = @"Lotus.NotesSession\CurVer";
            try
            {
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(keyPath);
                if (regKey == null)
                {
                    return versionValue;
                }

                foreach (string valueName in regKey.GetValueNames())
                {
                    versionValue = regKey.GetValue(valueName).ToString();
                    break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->ReadRegistry()", ex);
            }
            return versionValue;
        }

        /// <summary>
        /// Uses the same version-to-folder mapping as LoadDominoDll, but copies only when
        /// Interop.Domino.dll is not already in the startup folder. An existing copy of another
        /// version is therefore kept. A missing source file makes File.Copy throw, and the
        /// exception is logged.
        /// </summary>
        public void LoadDominoAssembly(string p_strNotesVersion)
        {
            string strAppPath = "";
            string dllPath = "";
            try
            {
                m_objLogFile.Error(CLASS_NAME + "-> Lotus Notes Version : " + p_strNotesVersion);
                strAppPath = Application.StartupPath;
                switch (p_strNotesVersion)
                {
                    case "Lotus.NotesSession.6.5":
                        dllPath = Path.Combine(strAppPath, @"Assembly\6.5\Interop.Domino.dll");
                        break;
                    case "Lotus.NotesSession.6.53":
                        dllPath = Path.Combine(strAppPath, @"Assembly\6.53\Interop.Domino.dll");
                        break;
                    case "Lotus.NotesSession.7.0":
                        dllPath = Path.Combine(strAppPath, @"Assembly\7.0\Interop.Domino.dll");
                        break;
                    default:
                        dllPath = Path.Combine(strAppPath, @"Assembly\Default\Interop.Domino.dll");
                        break;
                }
                if (!File.Exists(Path.Combine(strAppPath, "Interop.Domino.dll")))
                    File.Copy(dllPath, Path.Combine(strAppPath, "Interop.Domino.dll"));
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->LoadDominoAssembly()", ex);
            }
        }

        /// <summary>
        /// Windows reads CreateParams when the window handle is created, so these extended styles
        /// apply from the first time the form is shown.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and its children double-buffered,
                // which cuts flicker while step controls are swapped.
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                cp.ExStyle |= 0x00080000;   // Turn on WS_EX_LAYERED
                return cp;
            }
        }

        /// <summary>
        /// Closing is cancelled only by the confirmation prompt. Once the prompt is passed or
        /// skipped, all the cleanup below runs, and any exception it raises is logged without
        /// cancelling the close.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // A cancel flag skips the prompt entirely, and so does a completed migration.
                // Otherwise only an explicit Yes lets the form close; No and any other result
                // cancel closing.
                if (m_bIsCancel)
                {
                }
                else if (!m_IsCompleted)
                {
                    DialogResult selectedResult = SysFramework.Tools.SysUtil.ShowAlert(MessageClass.strAppName, "Are you sure you want to close the application?", SysFramework.Tools.Choice.YesNo, SysFramework.Tools.IconType.Question);
                    if (selectedResult == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (selectedResult != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                System.Diagnostics.Process[] WCFServiceHostProc = System.Diagnostics.Process.GetProcessesByName("MailMigrationWCFServiceHost");

                try
                {
                    // Temporary folders are deleted one at a time in separate try blocks, so a
                    // locked folder does not stop the others from being cleaned.
                    string folderPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "EncryptFolderName");
                    // The folder next to the executing assembly is removed recursively. A failure
                    // here is swallowed without logging, unlike the two folders that follow.
                    if (Directory.Exists(folderPath))
                        Directory.Delete(folderPath, true);
                }
                catch (Exception ex1)
                {

                }

                try
                {
                    // The path is built by string concatenation under the roaming application-data
                    // folder, so ApplicationData must not end with a backslash.
                    string folderPath2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Temp";
                    if (Directory.Exists(folderPath2))
                        Directory.Delete(folderPath2, true);
                }
                catch (Exception ex1)
                {
                    m_objLogFile.Error(CLASS_NAME + "->MainForm_FormClosing()+Error while deleting appdata: ", ex1);
                }

                try
                {
                    // Deletes the Temp folder under the startup path recursively, along with
                    // everything in it.
                    string folderPath3 = Application.StartupPath + "\\Temp";
                    if (Directory.Exists(folderPath3))
                        Directory.Delete(folderPath3, true);
                }
                catch (Exception ex1)
                {
                    m_objLogFile.Error(CLASS_NAME + "->MainForm_FormClosing()+Error while deleting Temp: ", ex1);
                }

                // GetProcessesByName also returns the current process when its image is named
                // OutlookToGSuite. The other instances are killed at the end of closing, unless
                // multiple instances may run; this one closes as it is.
                System.Diagnostics.Process[] SecondInstanceProc = System.Diagnostics.Process.GetProcessesByName("OutlookToGSuite");
                foreach (System.Diagnostics.Process Proc in SecondInstanceProc)
                {
                    if (Proc.ProcessName == "OutlookToGSuite" && Proc.Id != System.Diagnostics.Process.GetCurrentProcess().Id && !runMultipleInstancesToolStripMenuItem.Checked)
                    {
                        Proc.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->MainForm_FormClosing(): ", ex);
            }
        }

        /// <summary>
        /// The menu check passes false, just as the first-run check in LaunchApplication does.
        /// </summary>
        private void CheckPreReqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkPrerequisite(false);
        }

        /// <summary>
        /// Checks the Office 14.0, 15.0 and 16.0 Outlook keys under HKEY_LOCAL_MACHINE, in that
        /// order. The first key that has a Bitness value decides the result. For example, with no
        /// 14.0 key and a 15.0 Bitness of "x64", the result is x64 and 16.0 is never read. With
        /// none of the keys present, the result stays x86.
        /// </summary>
        internal OUTLOOK_BITNESS GetOutlookBitFormat()
        {
            OUTLOOK_BITNESS retVal = OUTLOOK_BITNESS.x86;
            string strBitness = "";

            try
            {
                // A 32-bit process returns x86 without reading the registry.
                if (!this.is64BitProcess)
                    return OUTLOOK_BITNESS.x86;

                string keyPath = @"SOFTWARE\Microsoft\Office\14.0\Outlook";
                Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath, false);

                string[] vNames;

                if (regkey != null)
                {
                    vNames = regkey.GetValueNames();

                    // The Contains check on the value names keeps GetValue from returning null,
                    // which would make ToLower throw.
                    if (vNames != null && vNames.Contains("Bitness"))
                    {
                        strBitness = (String)regkey.GetValue("Bitness");
                        // A Bitness value other than x86 or x64 leaves the result at x86. Because
                        // strBitness is then non-empty, the later versions are not checked.
                        switch (strBitness.ToLower())
                        {
                            case "x86":
                                retVal = OUTLOOK_BITNESS.x86;
                                break;
                            case "x64":
                                retVal = OUTLOOK_BITNESS.x64;
                                break;
                        }
                    }
                }
                // Runs only when the 14.0 key did not provide a Bitness value.
                if (string.IsNullOrEmpty(strBitness))//for Outlook 2013
                {
                    keyPath = @"SOFTWARE\Microsoft\Office\15.0\Outlook";
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath, false);

                    if (regkey != null)
                    {
                        vNames = regkey.GetValueNames();

                        if (vNames != null && vNames.Contains("Bitness"))
                        {
                            strBitness = (String)regkey.GetValue("Bitness");
                            switch (strBitness.ToLower())
                            {
                                case "x86":
                                    retVal = OUTLOOK_BITNESS.x86;
                                    break;
                                case "x64":
                                    retVal = OUTLOOK_BITNESS.x64;
                                    break;
                            }
                        }
                    }
                }

                // Runs only when neither the 14.0 nor the 15.0 key provided a Bitness value.
                if (string.IsNullOrEmpty(strBitness))//for Outlook 2016
                {
                    keyPath = @"SOFTWARE\Microsoft\Office\16.0\Outlook";
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath, false);

                    if (regkey != null)
                    {
                        vNames = regkey.GetValueNames();

                        if (vNames != null && vNames.Contains("Bitness"))
                        {
                            strBitness = (String)regkey.GetValue("Bitness");
                            switch (strBitness.ToLower())
                            {
                                case "x86":
                                    retVal = OUTLOOK_BITNESS.x86;
                                    break;
                                case "x64":
                                    retVal = OUTLOOK_BITNESS.x64;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " -> GetOutlookBitFormat", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Builds Common.Strings.COMLibPath and then hands a requisite description to
        /// SysUtil.CheckPrerequisite, passing CheckOnce through unchanged. GoogleApps and
        /// InternetConnection are always requested, whatever the form's own properties are.
        /// AccessToFileSystem comes from the form.
        /// </summary>
        private void checkPrerequisite(Boolean CheckOnce)
        {
            
            try
            {
                string MSCOMFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                OUTLOOK_BITNESS OutlookBitness = GetOutlookBitFormat();

                // A 64-bit process with 32-bit Outlook needs the x86 Program Files. For example,
                // "C:\Program Files" becomes "C:\Program Files (x86)".
                if (is64BitProcess && OutlookBitness == OUTLOOK_BITNESS.x86)
                    MSCOMFilePath = MSCOMFilePath + " (x86)";

                // No separator is added after the COMDllPath setting before "Common Files" is
                // appended. The setting must therefore end with a backslash, for example "X\"
                // giving "...\X\Common Files\BRASATRO\Company Product".
                string Comdllpath = Settings.GetSettingValue("COMDllPath");

                // For example, "C:\Program Files (x86)" with COMDllPath "X\" gives "C:\Program
                // Files (x86)\X\". The next lines append the fixed Common Files subpath and then
                // Company, a space and Product.
                MSCOMFilePath = MSCOMFilePath + Path.DirectorySeparatorChar + Comdllpath;
                Common.Strings.COMLibPath = MSCOMFilePath;
                Common.Strings.COMLibPath = Common.Strings.COMLibPath + @"Common Files\BRASATRO\" + Common.Strings.Company + " " + Common.Strings.Product;

                SysFramework.Tools.Requisite objRequisites = new SysFramework.Tools.Requisite();
                objRequisites.AccessToFileSystem = this.AccessToFileSystem;
                objRequisites.GoogleApps = true;
                objRequisites.InternetConnection = true;
                objRequisites.CompanyName = MessageClass.CompanyName;
                objRequisites.ProductName = MessageClass.strAppName;
                SysFramework.Tools.SysUtil.CheckPrerequisite(objRequisites, CheckOnce);
                // Pumps pending messages so any prerequisite dialogs finish painting before
                // startup continues.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + " -> checkPrerequisite() " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The Buy menu item and the Buy button both open the configured BuyLink through the shell.
        /// If the key is missing, Process.Start throws and the exception is logged.
        /// </summary>
        private void BuyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.Configuration.ConfigurationManager.AppSettings["BuyLink"]);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->BuyToolStripMenuItem_Click(): ", ex);
            }
        }

        /// <summary>
        /// The title is CompanyName joined directly to strAppTitle, with no separator. Exceptions
        /// are swallowed.
        /// </summary>
        private void AboutUSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SysFramework.Tools.SysUtil.ShowAboutUs(MessageClass.CompanyName, (MessageClass.CompanyName + MessageClass.strAppTitle), MessageClass.strAppVersion, System.Configuration.ConfigurationManager.AppSettings["ProductUrl"]);
            }
            catch (Exception ex)
            {
            }
        }

        private void HelpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.Configuration.ConfigurationManager.AppSettings["HelpLink"]);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->HelpContentsToolStripMenuItem_Click(): ", ex);
            }
        }

        /// <summary>
        /// Goes through Close, so the FormClosing confirmation and cleanup run exactly as they do
        /// for the title-bar close.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void HomeToolStripBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Home clears the panel and re-adds the cached step control instead of creating a
                // new one. It creates the control only when none exists yet.
                this.panel_Main.Controls.Clear();
                // The step picture is reset to the first step's image, together with the panel
                // contents.
                this.panel_Step.BackgroundImage = global::MailMigrationWizard.Properties.Resources.Step_PST1;
                this.HomeToolStripBtn.Enabled = false;
                // GSuite export returns to the add-files control. Any other export type returns to
                // the first-step control.
                if (Export_Type == ExchangeImportExport.GSuite)
                {
                    // Reuses the control made by LoadAddFileAndFolderCtrl, so files already added
                    // in it stay listed.
                    if (m_objExchangeImpExpCtrl != null)
                    {
                        this.panel_Main.Controls.Add(this.m_objExchangeImpExpCtrl);
                    }
                    else
                    {
                        m_objExchangeImpExpCtrl = new UserControls.AddFileUserControls.ExchangeImprotExportCtrl(Export_Type, this);
                        this.m_objExchangeImpExpCtrl.Dock = DockStyle.Fill;

                        this.panel_Main.Controls.Add(this.m_objExchangeImpExpCtrl);
                    }
                }
                else
                {
                    // When the first-step control already exists, it is re-added as it is, with no
                    // new constructor call.
                    if (this.m_objFirstStepUsrCntrl != null)
                    {
                        this.panel_Main.Controls.Add(this.m_objFirstStepUsrCntrl);
                    }
                    else
                    {
                        m_objFirstStepUsrCntrl = new UserControls.FirstStepUsrCntrl(this, m_IsDemoVersion);
                        this.m_objFirstStepUsrCntrl.Dock = DockStyle.Fill;

                        this.panel_Main.Controls.Add(this.m_objFirstStepUsrCntrl);
                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->HomeToolStripBtn_Click(): ", ex);
            }
        }

        private void ExportToolStripBtn_Click(object sender, EventArgs e)
        {
        }

        private void SupportToolStripBtn_Click(object sender, EventArgs e)
        {
        }

        private void BuyToolStripBtn_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.Configuration.ConfigurationManager.AppSettings["BuyLink"]);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->BuyToolStripBtn_Click(): ", ex);
            }
        }

        /// <summary>
        /// Public, and also called from ProcessCmdKey for the "help" command with the button as
        /// sender.
        /// </summary>
        public void HelpToolStripBtn_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.Configuration.ConfigurationManager.AppSettings["HelpLink"]);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->HelpToolStripBtn_Click(): ", ex);
            }
        }

        /// <summary>
        /// Same path as the Exit menu item: Close triggers the closing prompt and cleanup.
        /// </summary>
        private void ExitToolStripBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the whole key combination in m_dictShortcutKeys. An unmapped key leaves
        /// strCommand empty, so no case matches. The command name is lower-cased, so "Home" and
        /// "HOME" both reach the home case.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string strCommand = "";
            if (m_dictShortcutKeys.ContainsKey((int)keyData)) {                
                m_dictShortcutKeys.TryGetValue((int)keyData, out strCommand);
            }
            switch (strCommand.ToLower())
            {
                case "help":
                    // Help, Home and Buy fire only while their buttons are enabled, so the
                    // shortcuts follow the same rules as the toolbar.
                    if (this.HelpToolStripBtn.Enabled)
                    {
                        this.HelpToolStripBtn_Click(this.HelpToolStripBtn, new EventArgs());
                    }
                    break;
                case "addfile":
                    if (this.m_objExchangeImpExpCtrl != null)
                    {
                    }
                    break;
                case "previous":
                    if (this.m_objSecondStepUsrCntrl != null)
                    {
                        // The second-step handlers are called directly with null sender and
                        // arguments. They must therefore not depend on either.
                        this.m_objSecondStepUsrCntrl.btnPrevious_Click(null, null);
                    }
                    break;
                case "export":
                    if (this.m_objSecondStepUsrCntrl != null)
                    {
                        this.m_objSecondStepUsrCntrl.BtnExport_Click(null, null);
                    }
                    break;
                case "addfolder":
                    if (this.m_objExchangeImpExpCtrl != null)
                    {
                    }
                    break;
                case "remove":
                    if (this.m_objExchangeImpExpCtrl != null)
                    {
                    }
                    break;
                case "next":
                    if (this.m_objExchangeImpExpCtrl != null)
                    {
                    }
                    break;
                case "home":
                    if (this.HomeToolStripBtn.Enabled)
                    {
                        this.HomeToolStripBtn_Click(this.HomeToolStripBtn, new EventArgs());
                    }
                    break;
                case "buy":
                    if (this.BuyToolStripBtn.Enabled)
                    {
                        this.BuyToolStripBtn_Click(this.BuyToolStripBtn, new EventArgs());
                    }
                    break;
                // About Us and the prerequisite check run on their shortcut at any time, because
                // they have no button state to check.
                case "aboutus":
                    this.AboutUSToolStripMenuItem_Click(this.AboutUSToolStripMenuItem, new EventArgs());
                    break;
                case "checkpre":
                    this.CheckPreReqToolStripMenuItem_Click(this.CheckPreReqToolStripMenuItem, new EventArgs());
                    break;

            }
            // Always returns false, so the key is never reported as handled here.
            return false;
        }

        /// <summary>
        /// On the designer the item is hidden. Its checked state decides whether
        /// MainForm_FormClosing kills other instances.
        /// </summary>
        private void runMultipleInstancesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the menu check and saves the new state as "True" or "False" under
            // RunMultipleInstances. The constructor reads it back with bool.Parse.
            if (runMultipleInstancesToolStripMenuItem.Checked == false)
            {
                runMultipleInstancesToolStripMenuItem.Checked = true;

                Settings.SetConfigValue("RunMultipleInstances", runMultipleInstancesToolStripMenuItem.Checked.ToString());
            }
            else
            {
                runMultipleInstancesToolStripMenuItem.Checked = false;

                Settings.SetConfigValue("RunMultipleInstances", runMultipleInstancesToolStripMenuItem.Checked.ToString());
            }
        }

        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
