/*
 * Searches one or more machines for files with a given extension under a chosen drive path,
 * running one WMI CIM_DataFile query per host. The constructor stores the hosts and credentials,
 * creates a SearchNotifier and starts parentThread, which queues one thread-pool work item per
 * host, each carrying a SearchThreadData. Every work item runs SearchJob, which builds a
 * HostSearchResult of FileDetails and hands it to the notifier, whose thread raises
 * evntUpdateFileUI through this class for each file. Once the shared busy counter reaches zero,
 * parentThread shows alerts for hosts that refused the credentials or could not be reached over
 * RPC, then raises evntUpdateStatus. The static searchCancelEvt is polled at each stage so a
 * cancel stops pending and running work.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using log4net;
using PrinoVex;
using MailMigrationWizard;
using System.Management;
using System.Threading;
using System.IO;
using SysFramework.Tools;


namespace PrinoVex
{
    public class SearchManager
    {
        /// <summary>
        /// Raised once per found file from the notifier's thread, not the UI thread, with the size
        /// already formatted as text such as "3 KB".
        /// </summary>
        public delegate void UpdateFileUI(string HostName, string filename, string filesize, string filepath);
        public event UpdateFileUI evntUpdateFileUI;

        /// <summary>
        /// Raised from parentThread after every host search has ended and any alert boxes have been
        /// closed.
        /// </summary>
        public delegate void UpdateStatus();
        public event UpdateStatus evntUpdateStatus;

        public delegate void ChangeCursor();
        public event ChangeCursor evntChangeCursor;

        /// <summary>
        /// Each element is turned into a machine name with ToString and compared, ignoring case,
        /// with the local machine name.
        /// </summary>
        public ArrayList m_ArrayHosts = null;
        //Current Path selected.
        public string m_path = null;

        //User creds to be impersonated.
        public string m_username = null;
        public string m_passwrd = null;
        public string m_domainname = null;

        // Extension to be searched
        private string m_extension = null;
        
        /// <summary>
        /// Set to the host count before any work item is queued; each work item decrements it once,
        /// and the one that brings it to zero signals doneEvent.
        /// </summary>
        private int m_siNumBusy = 0;  //Thread management
        /// <summary>
        /// Event is set once all the searches are completed.
        /// </summary>
        private ManualResetEvent doneEvent;

        /// <summary>
        /// Static, so one cancel reaches every SearchManager and every SearchNotifier loop; nothing
        /// in this class resets it, so once set, later checks keep returning at once.
        /// </summary>
        public static ManualResetEvent searchCancelEvt = new ManualResetEvent(false);
        private SearchNotifier m_objNotifier = null;

        /// <summary>
        /// Written by pool threads in SearchJob's exception handlers and read by parentThread only
        /// after the wait, to decide which summary alerts to show.
        /// </summary>
        private bool m_isUnAuthorizedUser = false;
        private bool m_isRPCServicesNotEnabled = false;

        /// <summary>
        /// Each host is added at most once per list; the lists are joined into the summary alert
        /// text.
        /// </summary>
        private ArrayList m_listHostUnAuthorizedUser = new ArrayList();
        private ArrayList m_listHostRPCServicesNotEnabled = new ArrayList();

        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("SearchManager");

        /// <summary>
        /// Starts no search and creates no notifier.
        /// </summary>
        public SearchManager()
        {
        }

        /// <summary>
        /// The search begins as soon as this returns, on a separate thread, so event handlers
        /// should be attached straight away.
        /// </summary>
        public SearchManager(System.Collections.ArrayList p_arrHosts, string p_path, string p_username, string p_passwrd, string p_Domainname, string p_extension)
        {
            m_ArrayHosts = p_arrHosts;
            m_path = p_path;
            m_username = p_username;
            m_passwrd = p_passwrd;
            m_domainname = p_Domainname;
            m_extension = p_extension;
            // Creating the notifier also starts its background delivery thread.
            m_objNotifier = new SearchNotifier();
            m_objNotifier.evntUpdateFile += new SearchNotifier.UpdateFile(m_objNotifier_evntUpdateFile);

            Thread parent = new Thread(new ThreadStart(parentThread));
            parent.Start();
        }

        /// <summary>
        /// The argument is not read; setting the static event cancels every search in progress.
        /// </summary>
        public void CancelSearch(bool value) 
        {
           searchCancelEvt.Set();
        }

        /// <summary>
        /// Relays the notifier's event on the notifier's thread; there is no null check, so an
        /// exception raised here with no subscriber is caught and logged by the notifier's per-file
        /// handler.
        /// </summary>
        private void m_objNotifier_evntUpdateFile(string HostName, string filename, string filesize, string filepath)
        {
            evntUpdateFileUI(HostName, filename, filesize, filepath);
        }

        /// <summary>
        /// Runs on its own thread so the constructor returns without waiting for any host.
        /// </summary>
        private void parentThread()
        {
            try
            {
                m_objLogFile.Info("------------Creation of threads------------------------");

                int l_processors = System.Environment.ProcessorCount;

                // With 4 processors this gives 8.
                l_processors = l_processors * 2;

                m_objLogFile.Info("Thread count" + l_processors.ToString());

                // Caps both worker and I/O threads at that number; hosts beyond the cap wait in
                // the pool's queue until a thread frees up.
                ThreadPool.SetMaxThreads(l_processors, l_processors);

                int l_siTCount = 0;
                // Set before the first work item is queued, so a host that finishes early cannot
                // bring the count to zero while others are still being queued.
                m_siNumBusy = m_ArrayHosts.Count;

                for (int i = 0; i < m_ArrayHosts.Count; i++)
                {
                    string l_currentHost = m_ArrayHosts[i].ToString();
                    SearchThreadData l_objData = new SearchThreadData(m_path, m_username, m_passwrd, m_domainname, m_extension, l_currentHost);
                    l_objData.ThreadIndex = l_siTCount;
                    
                    doneEvent = new ManualResetEvent(false);
                    WaitCallback l_WorkerCallback = new WaitCallback(threadCall); // Invokes a delegate for each thread.
                    
                    ThreadPool.QueueUserWorkItem(l_WorkerCallback, l_objData);

                    l_siTCount++;
                }

                // With an empty host list the loop never runs and doneEvent stays null, so this
                // throws; the catch below logs it and no alert or status event follows.
                doneEvent.WaitOne(); // Waits for all the search to get completed.

                // The flag is set only by SearchJob's UnauthorizedAccessException handler.
                if (m_isUnAuthorizedUser)
                {
                    string l_str = null;
                    if (m_listHostUnAuthorizedUser != null)
                        l_str = convertArrayListToCommaSeparatedString(m_listHostUnAuthorizedUser);

                    if (l_str != null) 
                    {
                        // Example: hosts "HOSTA" and "HOSTB" give "Incorrect username or password
                        // for machine(s) HOSTA, HOSTB."
                        SysUtil.ShowAlert(MessageClass.CompanyName,
                                          MessageClass.strAppTitle,
                                          "Incorrect username or password for machine(s) " + l_str + ".",
                                          Choice.OK,
                                          IconType.Error);
                    }
                }

                // Set only when a COMException message contains "RPC".
                if (m_isRPCServicesNotEnabled)
                {
                    string l_str = null;
                    if (m_listHostRPCServicesNotEnabled != null)
                        l_str = convertArrayListToCommaSeparatedString(m_listHostRPCServicesNotEnabled);

                    if (l_str != null)
                    {
                        SysUtil.ShowAlert(MessageClass.CompanyName,
                                          MessageClass.strAppTitle,
                                          "Firewall enabled on machine(s) " + l_str + ".",
                                          Choice.OK,
                                          IconType.Error);
                    }
                }

                if(evntUpdateStatus != null) // Raising event once the search is over.
                    evntUpdateStatus();

                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchManager -> parentThread", exp);
            }
        }

        /// <summary>
        /// Example: ["A", "B"] builds "A, B, ", trims the trailing space to "A, B," and then the
        /// comma to "A, B"; an empty list leaves the result null, so callers show no alert.
        /// </summary>
        private string convertArrayListToCommaSeparatedString(ArrayList list)
        {
            string str = null;
            try
            {
                if (list != null)
                {
                    foreach (string item in list)
                        str = str + item + ", ";
                }

                if (str != null)
                {
                    str = str.TrimEnd(' ');
                    str = str.TrimEnd(',');
                }
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchManager -> convertArrayListToCommaSeparatedString", exp);
            }
            return str;
        }

        /// <summary>
        /// Polls the cancel event without blocking.
        /// </summary>
        private Boolean is_job_cancelled()
        {
            return searchCancelEvt.WaitOne(0, true);
        }

        /// <summary>
        /// Runs on a pool thread, once per host.
        /// </summary>
        private void threadCall(object p_objThreadData)
        {
            try
            {
                if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                    return;

                SearchThreadData l_objData = (SearchThreadData)p_objThreadData;

                if (is_job_cancelled())
                    return;

                SearchJob(l_objData.m_path, l_objData.m_username, l_objData.m_passwrd, l_objData.m_domainname, l_objData.m_extension, l_objData.m_currentHost);

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchManager -> threadCall", exp);
            }
            finally
            {
                // The finally runs whether the host was searched, skipped by a cancel or failed,
                // so each work item decrements the counter exactly once.
                if (Interlocked.Decrement(ref m_siNumBusy) == 0)
                {
                    doneEvent.Set();
                }
            }
        }

        /// <summary>
        /// Runs one host's search; the outcome reaches the caller only through the notifier queue
        /// or the failure flags and lists, never as a return value.
        /// </summary>
        private void SearchJob(string p_path, string p_username, string p_passwrd, string p_domainname, string p_extension, string p_currentHost)
        {

            try
            {

                string[] l_arStrList = null;

                if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                    return;

                // Example: "C:\Mail\Old" splits into ["C", "\Mail\Old"], giving volume "C:" and
                // path "\Mail\Old".
                l_arStrList = GetDrive(p_path);

                string l_volume = l_arStrList[0] + ":";
                string l_path = l_arStrList[1];

                // Forces exactly one trailing backslash, then doubles every backslash and escapes
                // quotes for a WQL string literal: "\Mail\Old" becomes "\\Mail\\Old\\".
                l_path = l_path.TrimEnd(new char[] { '\\' }) + "\\";
                l_path = l_path.Replace("\\", "\\\\");
                l_path = l_path.Replace("'", "\\'");

                HostSearchResult l_objResult = new HostSearchResult();

                ManagementScope l_objMgtScope = null;

                // A local connection runs under the process's own identity; only remote hosts get
                // the supplied domain credentials.
                if (System.Environment.MachineName.ToUpper() != p_currentHost.ToUpper())
                {
                    //Check for machine name as it does not allow to impersonate to current machine.
                    ConnectionOptions l_ConnectionOption = new ConnectionOptions();
                    l_ConnectionOption.EnablePrivileges = true;

                    l_ConnectionOption.Username = p_domainname + "\\" + p_username;
                    l_ConnectionOption.Password = p_passwrd;
                    l_ConnectionOption.Impersonation = ImpersonationLevel.Impersonate;
                    l_ConnectionOption.EnablePrivileges = true;
                    l_ConnectionOption.Authentication = AuthenticationLevel.Default;

                    l_objMgtScope = new ManagementScope(@"\\" + p_currentHost + "\\" + "root" + "\\" + "Cimv2", l_ConnectionOption);

                    if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                        return;

                    // A failed connect is only logged here; the search goes on with the same
                    // scope.
                    try
                    {
                        l_objMgtScope.Connect();
                    }
                    catch (System.Exception exp) 
                    {
                        m_objLogFile.Error("SearchManager -> SearchJob", exp);
                    }
                }
                else
                    l_objMgtScope = new ManagementScope(@"\\" + p_currentHost + "\\" + "root" + "\\" + "Cimv2");

                string passwd = p_passwrd;

                try
                {
                    // A logon failure here shows a credentials alert from this pool thread, but
                    // the search still goes on.
                    Impersonator impersonator = new Impersonator(m_username, m_domainname, passwd);
                    DriveInfo[] drives = DriveInfo.GetDrives();
                }
                catch (System.Exception exp)
                {
                    m_objLogFile.Error("SearchManager -> SearchJob", exp);

                    if (exp.Message.Contains("Logon failure: unknown user name or bad password"))
                        SysUtil.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please check user Credentials.", Choice.OK, IconType.Error);

                }


                try
                {
                    string l_strSize = null;
                    Int64 l_SizeInInt = 0;

                    ObjectQuery l_objQuery = null;
                    // A bare drive such as "C:\" ends up as the escaped root "\\", which selects
                    // the whole-volume query.
                    if (l_path == @"\\" || l_path == null) // Condition for all drives.
                    {
                        l_objQuery = new ObjectQuery("Select * From CIM_DataFile WHERE Drive = '" + l_volume + "' AND " +
                        "Extension = '" + p_extension.ToUpper().Replace("'", "\\'") + "' ");
                    }
                    else
                    {
                        // Path is compared for equality, so only files directly in that folder
                        // match, not those in its subfolders.
                        l_objQuery = new ObjectQuery("Select * From CIM_DataFile WHERE Drive = '" + l_volume + "' AND " +
                        "Extension = '" + p_extension.ToUpper().Replace("'", "\\'") + "' And Path = '" + l_path + "'");
                    }


                    ManagementObjectSearcher l_objSearcher = new ManagementObjectSearcher(l_objMgtScope, l_objQuery);

                    if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                        return;

                    // Runs the query against the host; access and RPC errors raised here reach the
                    // catch below.
                    ManagementObjectCollection l_objFiles = l_objSearcher.Get();

                    if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                        return;

                    l_objResult.Hostname = p_currentHost;
                    l_objResult.fileList = new ArrayList();

                    foreach (ManagementObject l_objMgt in l_objFiles)
                    {
                        // A file that fails to read is logged and skipped; the remaining files are
                        // still collected.
                        try
                        {

                            if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                                return;

                            // The size is read as 64 bits, so files of 2 GB or more keep theirs; an
                            // empty file is 0.
                            l_SizeInInt = 0;
                            if (l_objMgt["FileSize"].ToString() != "0")
                            {
                                l_SizeInInt = Convert.ToInt64(l_objMgt["FileSize"]);
                                l_strSize = l_SizeInInt.ToString();
                            }

                            // Name is the full path as the host reports it; the file name is taken
                            // from it and the full path normalised.
                            string l_strName = System.IO.Path.GetFileName(l_objMgt["Name"].ToString());
                            string l_stFullName = System.IO.Path.GetFullPath(l_objMgt["Name"].ToString());

                            FileDetails l_objFileBasicInfo = new FileDetails(l_strName, l_stFullName, l_SizeInInt);
                            l_objResult.fileList.Add(l_objFileBasicInfo);
                        }
                        catch (System.Exception exp)
                        {
                            m_objLogFile.Error("SearchManager -> SearchJob", exp);
                        }
                    }
                    l_objFiles.Dispose();
                    l_objSearcher.Dispose();
                }
                catch (System.Exception exp)
                {
                    m_objLogFile.Error("SearchManager -> SearchJob", exp);

                    // This alert appears per failing host, apart from the summary alert
                    // parentThread shows later.
                    if (exp.Message.Contains("The RPC server is unavailable."))
                        SysUtil.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Firewall enabled on machine(s).", Choice.OK, IconType.Error);
                    // A refused or unreachable host goes on to the handlers below, which record it
                    // for the summary alert.
                    if (exp is UnauthorizedAccessException || exp is System.Runtime.InteropServices.COMException)
                        throw;
                }
                // A cancel at this point means the collected list is never queued.
                if (searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                    return;

                // The result is queued even when the query failed for another reason, possibly with
                // an empty or unset file list.
                m_objNotifier.AddSearchResult(ref l_objResult);
            }
            catch (UnauthorizedAccessException e)
            {
                // The inner try keeps a failure in recording from escaping the handler.
                try
                {
                    m_isUnAuthorizedUser = true;
                    if (!m_listHostUnAuthorizedUser.Contains(p_currentHost))
                        m_listHostUnAuthorizedUser.Add(p_currentHost);

                    m_objLogFile.Error("SearchManager -> SearchJob", e);
                }
                catch { }
            }
            catch (System.Runtime.InteropServices.COMException exrpc)
            {
                try
                {
                    // Only RPC failures are recorded for the summary alert; any other COM error is
                    // logged and the host produces no result.
                    if (exrpc.Message.Contains("RPC"))
                    {
                        m_isRPCServicesNotEnabled = true;
                        if (!m_listHostRPCServicesNotEnabled.Contains(p_currentHost))
                            m_listHostRPCServicesNotEnabled.Add(p_currentHost);
                        
                        m_objLogFile.Error("SearchManager -> SearchJob", exrpc);
                    }
                }
                catch { }

                m_objLogFile.Error("SearchManager -> SearchJob", exrpc);
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchManager -> SearchJob", exp);
            }
        }

        /// <summary>
        /// Splits at every colon. Example: "C:\Mail" gives ["C", "\Mail"]. A path with no colon
        /// gives one element, so SearchJob's read of element 1 throws and its outer catch logs it;
        /// a null path is logged here and null is returned.
        /// </summary>
        public string[] GetDrive(string p_path)
        {

            string[] sArrList = null;
            try
            {
                sArrList = p_path.Split(':');
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchManager -> GetDrive", exp);
            }
            return sArrList;
        }
    }
}
