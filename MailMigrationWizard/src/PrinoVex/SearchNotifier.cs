/*
 * Hands search results from the pool threads over to a single background thread, which raises
 * evntUpdateFile once for each file found. Producers call AddSearchResult, or StorePSTList for
 * strings, to enqueue under Locker and set the static eventHandler; UpdateUI wakes on that event,
 * drains the queue and converts each FileDetails size to kilobytes. Cancellation through
 * SearchManager.searchCancelEvt, or completion through
 * ImportMigration.ObjectHolder.isSearchCompleted, ends the loop.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using log4net;
using PrinoVex;
using System.Threading;


namespace PrinoVex
{
    internal class SearchNotifier
    {
        public delegate void UpdateFile(string HostName, string filename, string filesize, string filepath);
        public event UpdateFile evntUpdateFile;
        /// <summary>
        /// Holds HostSearchResult objects and plain strings; every read and write happens under
        /// Locker.
        /// </summary>
        private System.Collections.Queue m_queueList = new System.Collections.Queue();
        private ArrayList m_listFies = new ArrayList();
        private Object Locker = new Object();
        private Object LockUI = new Object();

        /// <summary>
        /// Static, so all notifiers share one signal; producers set it, and it is reset only once
        /// UpdateUI's loop ends.
        /// </summary>
        internal static EventWaitHandle eventHandler = new ManualResetEvent(false);


        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("SearchUsrCntrl");

        /// <summary>
        /// A background thread, so a waiting delivery loop does not keep the process alive.
        /// </summary>
        public SearchNotifier()
        {
            Thread eventThread = new Thread(new ThreadStart(UpdateUI));
            eventThread.IsBackground = true;
            eventThread.Start();
        }

        public void StorePSTList(ArrayList p_filelist)
        {
            String l_strfileList = null;
            try
            {
                lock (Locker)
                {
                    for (int i = 0; i < p_filelist.Count; i++)
                    {
                        try
                        {
                        l_strfileList = p_filelist[i].ToString();
                        m_listFies.Add(l_strfileList);
                        // Duplicates are checked only against what is still queued, so a string
                        // that was already dequeued can be queued again, while m_listFies keeps
                        // every copy.
                        if (!m_queueList.Contains(l_strfileList))
                        {
                            m_queueList.Enqueue(l_strfileList);
                            eventHandler.Set();
                        }
                    }
                        catch (System.Exception exp)
                        {
                            m_objLogFile.Error("SearchNotifier -> StorePSTList", exp);
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchNotifier -> StorePSTList", exp);
            }
        }

        /// <summary>
        /// The loop ends on cancellation, when ObjectHolder.isSearchCompleted is set and the queue
        /// is empty, or on an exception. Entries that are not HostSearchResults, or hold no file
        /// list, are skipped.
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                // Blocks until the first result or string arrives.
                while (eventHandler.WaitOne())
                {
                    if (SearchManager.searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                        return;

                    // The lock is held while the whole queue is drained and every event is raised,
                    // so AddSearchResult and StorePSTList block until delivery finishes.
                    lock (Locker)
                    {
                        if (ImportMigration.ObjectHolder.isSearchCompleted && m_queueList.Count == 0)
                        {
                            break;
                        } 

                    while (m_queueList.Count != 0)
                    {
                        if (m_queueList.Count != 0)
                        {

                            Object l_objResult = m_queueList.Dequeue();
                            HostSearchResult l_objHostResult = l_objResult as HostSearchResult;
                            if (l_objHostResult == null || l_objHostResult.fileList == null)
                                continue;

                            String l_strHostname = l_objHostResult.Hostname;
                            ArrayList l_arList = l_objHostResult.fileList;

                            for (int i = 0; i < l_arList.Count; i++)
                            {
                                try
                                {
                                    if (SearchManager.searchCancelEvt.WaitOne(0)) //if searching is cancelled, return
                                        return;

                                    FileDetails l_fileInfo = (FileDetails)l_arList[i];

                                    String l_strFilename = l_fileInfo.Filename;
                                    string l_strFilepath = l_fileInfo.FilePath;

                                    long l_fileSize = l_fileInfo.Filesize;

                                    String l_strSize = null;
                                    float l_fltSize;
                                    // The division is on integers before the float conversion:
                                    // 1500 bytes gives 1, 2048 gives 2, and anything under 1024
                                    // gives 0, which is shown as "1 KB".
                                    l_fltSize = l_fileSize / 1024;

                                    if (l_fltSize == 0)
                                    {
                                        l_strSize = "1 KB";
                                    }
                                    else
                                    {
                                        l_strSize = l_fltSize.ToString() + " KB";
                                    }

                                    if (evntUpdateFile != null)
                                    {
                                        evntUpdateFile(l_strHostname, l_strFilename, l_strSize, l_strFilepath);
                                    }
                                }
                                catch (System.Exception exp)
                                {
                                    m_objLogFile.Error("SearchNotifier -> UpdateUI", exp);
                                }
                            }
                    }

                }
                    }
                }
                // Reached only after the loop ends by completion.
                eventHandler.Reset();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("SearchNotifier -> UpdateUI", exp);
            }
        }

        /// <summary>
        /// Enqueues under Locker and signals the delivery thread; the result is delivered later on
        /// that thread, not during this call.
        /// </summary>
        internal void AddSearchResult(ref HostSearchResult searchResult)
        {
            lock (Locker)
            {
                try
                {
                    m_queueList.Enqueue(searchResult);
                    eventHandler.Set();
                }
                catch (System.Exception exp)
                {
                    m_objLogFile.Error("SearchNotifier -> AddSearchResult", exp);
                }
            }
        }
    }
}
