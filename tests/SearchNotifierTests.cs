/*
 * Checks that SearchNotifier, an internal type reached by reflection, reports every queued host
 * result through its evntUpdateFile event even when the search is already flagged complete. The
 * test holds the notifier's private Locker while it queues a file list and three host results and
 * sets the static completion flag. That way, all of it is in place before the notifier can act on
 * any of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using PrinoVex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The network search's notifier, which hands the files found on each host on to the add-files step
    /// (the search itself asks WMI, which Mono lacks).
    /// </summary>
    public class SearchNotifierTests
    {
        /// <summary>
        /// The event arrives while the test sleeps in its wait loop, so lines are added under a
        /// lock on this list.
        /// </summary>
        private readonly List<string> m_lstReported = new List<string>();

        /// <summary>
        /// Its parameters match the event's delegate so it can be bound by name. The path is left
        /// out of the recorded line.
        /// </summary>
        private void Reported(string p_strHost, string p_strFile, string p_strSize, string p_strPath)
        {
            lock (m_lstReported)
                m_lstReported.Add(p_strHost + " " + p_strFile + " " + p_strSize);
        }

        [Fact]
        public void EveryQueuedFileIsReportedThoughTheSearchIsFlaggedComplete()
        {
            Type l_objType = typeof(HostSearchResult).Assembly.GetType("PrinoVex.SearchNotifier");
            // Passing true allows the nonpublic constructor.
            object l_objNotifier = Activator.CreateInstance(l_objType, true);
            EventInfo l_objEvent = l_objType.GetEvent("evntUpdateFile");
            l_objEvent.AddEventHandler(l_objNotifier, Delegate.CreateDelegate(l_objEvent.EventHandlerType, this, "Reported"));
            object l_objLock = l_objType.GetField("Locker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_objNotifier);
            try
            {
                // Queued while the notifier waits for its lock: a plain file list, three hosts' results, then the end.
                lock (l_objLock)
                {
                    l_objType.GetMethod("StorePSTList").Invoke(l_objNotifier, new object[] { new ArrayList { "listed.pst" } });
                    foreach (string l_strHost in new[] { "host1", "host2", "host3" })
                    {
                        HostSearchResult l_objResult = new HostSearchResult { Hostname = l_strHost, fileList = new ArrayList { new FileDetails("a.pst", "C:\\a.pst", 2048) } };
                        l_objType.GetMethod("AddSearchResult", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l_objNotifier, new object[] { l_objResult });
                    }
                    ImportMigration.ObjectHolder.isSearchCompleted = true;
                }
                // Waits up to 100 × 100 ms for three reports, then 200 ms more, so a fourth,
                // unexpected report would still break the exact match.
                for (int i = 0; i < 100 && m_lstReported.Count < 3; i++)
                    Thread.Sleep(100);
                Thread.Sleep(200);
                // A size of 2048 bytes is expected as "2 KB". The file "listed.pst" from
                // StorePSTList is not among the expected lines.
                Assert.Equal(new[] { "host1 a.pst 2 KB", "host2 a.pst 2 KB", "host3 a.pst 2 KB" }, m_lstReported);
            }
            finally
            {
                // The flag is static, so it is reset for the tests that follow.
                ImportMigration.ObjectHolder.isSearchCompleted = false;
            }
        }
    }
}
