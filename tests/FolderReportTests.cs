/*
 * Drives FoldExportReport by reflection. The type is looked up by its full name in the assembly
 * that holds ItemType, and its constructor and methods are called by name with boxed arguments.
 * AddFolderEntry registers a folder id, AddRow gives that folder a display path, and UpdateCount
 * adds to its counts and can record an item id. The tests then read the CSV back, or ask a second
 * report's IsItemImported what the database kept.
 */
using System;
using System.IO;
using System.Reflection;
using MailMigrationWizard.Classes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The per-folder report and the incremental-export database, through FoldExportReport created as the
    /// export step creates it (database beside the program).
    /// </summary>
    public class FolderReportTests
    {
        private static readonly Type s_objReportType = typeof(ItemType).Assembly.GetType("MailMigrationWizard.Classes.FoldExportReport");
        /// <summary>
        /// A fresh source path per test instance keeps the database tables of different tests
        /// apart; the 'ä' lets the next test derive a near-identical path.
        /// </summary>
        private readonly string m_strPST = "C:\\Mail\\" + Guid.NewGuid().ToString("N") + "ä.pst";
        private const string Account = "migration@gmail.com";

        private object NewReport(string p_strCsvPath, bool p_bIncremental, string p_strPST = null)
        {
            return Activator.CreateInstance(s_objReportType, p_strCsvPath, p_strPST ?? m_strPST, Account, StandIns.BinDir, p_bIncremental);
        }

        private static object Call(object p_objReport, string p_strMethod, params object[] p_objArgs)
        {
            // With no parameter types given, GetMethod throws when the name is overloaded, so each
            // method called this way must have a single overload.
            return s_objReportType.GetMethod(p_strMethod).Invoke(p_objReport, p_objArgs);
        }

        private static string CsvPath()
        {
            Directory.CreateDirectory(Path.Combine(StandIns.BinDir, "Temp"));
            return StandIns.BinDir + "\\Temp\\" + Guid.NewGuid().ToString("N") + ".csv";
        }

        [Fact]
        public void FoldersAndCountsAreWrittenToTheCsv()
        {
            string l_strCsv = CsvPath();
            object l_objReport = NewReport(l_strCsv, false);
            Call(l_objReport, "AddFolderEntry", "F1");
            // In the CSV the comma in this path turns into '_' and the trailing backslash is
            // dropped; the second row for F1 never shows, so its 9s are discarded.
            Call(l_objReport, "AddRow", "F1", "Inbox\\Projects, 2024\\", Account, 0L, 0L, 0L);
            Call(l_objReport, "AddRow", "F1", "ignored: the folder has its row", Account, 9L, 9L, 9L);
            // Counts add up across calls: 5+0, 3+1 and 1+0 give the 5,4,1 in the expected line.
            Call(l_objReport, "UpdateCount", "F1", 5L, 3L, 1L, null, ItemType.MAIL);
            Call(l_objReport, "UpdateCount", "F1", 0L, 1L, 0L, null, ItemType.MAIL);
            Call(l_objReport, "SaveFolderReport");
            // FileShare.ReadWrite lets the file open even if the report still holds it; carriage
            // returns are stripped so the check does not depend on line endings.
            using (var l_objReader = new StreamReader(new FileStream(l_strCsv.Replace('\\', '/'), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Equal("Folder Path,  File Count, Export Count, Fail Count\nInbox\\Projects_ 2024,5,4,1\n", l_objReader.ReadToEnd().Replace("\r", ""));
        }

        [Fact]
        public void ExportedItemIsSkippedOnlyByALaterIncrementalReport()
        {
            object l_objFirst = NewReport(CsvPath(), false);
            Call(l_objFirst, "AddFolderEntry", "F1");
            Call(l_objFirst, "AddRow", "F1", "Inbox", Account, 0L, 0L, 0L);
            // Passing an item id records item1 as exported for folder F1 of this source and
            // account.
            Call(l_objFirst, "UpdateCount", "F1", 1L, 1L, 0L, "item1", ItemType.MAIL);

            object l_objIncremental = NewReport(CsvPath(), true);
            Call(l_objIncremental, "AddFolderEntry", "F1");
            Assert.True((bool)Call(l_objIncremental, "IsItemImported", "F1", "item1"));
            Assert.False((bool)Call(l_objIncremental, "IsItemImported", "F1", "item2"));

            // A source whose path differs only in a non-ASCII letter has a table of its own.
            object l_objOther = NewReport(CsvPath(), true, m_strPST.Replace("ä", "ö"));
            Call(l_objOther, "AddFolderEntry", "F1");
            Assert.False((bool)Call(l_objOther, "IsItemImported", "F1", "item1"));
            Assert.True((bool)Call(l_objOther, "CreateDatabase", m_strPST, Account, StandIns.BinDir, true));

            // A non-incremental report answers false even for item1, so a full export never skips
            // items.
            object l_objFull = NewReport(CsvPath(), false);
            Call(l_objFull, "AddFolderEntry", "F1");
            Assert.False((bool)Call(l_objFull, "IsItemImported", "F1", "item1"));
        }
    }
}
