/*
 * Plain data holders for one export run. ExportInfo names the target, destination folder and
 * writer and carries a FilterOptions with the chosen item types, date ranges and Advance Settings.
 * The export panels' GetFilterOptions methods hand back such a FilterOptions.
 */
using System;
using System.Collections.Generic;

namespace MailMigrationWizard.UserControls
{
    /// <summary>
    /// The export step's choices: the item types, their date filters and the Advance Settings applied.
    /// </summary>
    public class FilterOptions
    {
        public bool MailSelected, ContactSelected, CalendarSelected, TaskSelected, JournalSelected, NoteSelected;
        public bool ISSplitPST, AllDocs;
        public bool EmailDateFilter, CalendarDateFilter, TaskDateFilter, JournalDateFilter;
        /// <summary>
        /// Left unset, each of these is default(DateTime), the same as DateTime.MinValue.
        /// </summary>
        public DateTime EmailFrom, EmailTo, CalFrom, CalTo, TaskFrom, TaskTo, JournalFrom, JournalTo;
        public bool IsExcludDupContacts;
        /// <summary>
        /// Created along with the object, so it is empty rather than null until something adds to
        /// it or replaces it.
        /// </summary>
        public List<string> DupContactFields = new List<string>();
        public bool IsIncremental;
        public long Splitlimit;
        public string SplitType = "MB";
        /// <summary>AdvanceSettingSelected: the user opened Advance Settings; ISAdvSettings: and applied them.</summary>
        public bool AdvanceSettingSelected, ISAdvSettings;
        public bool RemoveEncryption, InetHeader, HTMLFormatting, DockLinks;
        public bool SetSMTP;
        public string SMTPFormat, DomainName;
        public bool AddCSV;
        public string CSVFilePath;
        /// <summary>
        /// Also built with the object, so it starts empty, never null.
        /// </summary>
        public Dictionary<string, string> CSVDictionary = new Dictionary<string, string>();
        public bool FolderMapping;
        public Dictionary<string, string> objMapFoldDictionary = new Dictionary<string, string>();
        public bool IsMaintainFoldHierarchy;
        public bool IsExcludeDeletedIem, IsExcludeSentItems, IsExcludeJunkItems;
        public bool IsMaxMsgSize;
        /// <summary>
        /// The size is kept as a string, so it must be parsed before it can be compared with a
        /// number.
        /// </summary>
        public string MaxMsgSize;
        public bool IsAttachmentFilter, IsMaxAttachmentSize, IsDetachAttachent;
        public string MaxAttachmentSize;
    }

    /// <summary>
    /// One export run: its target, the writer that serves it and its filters.
    /// </summary>
    public class ExportInfo
    {
        public string DestFolderPath;
        public ExportAS ExpAs;
        public string WriterName;
        /// <summary>
        /// A reference, so runs given the same FilterOptions see each other's changes.
        /// </summary>
        public FilterOptions ExportFilterOptions;
        public string DominoServerName;
        public string DominoClientPassword;
    }

    public class ExportOptions
    {
        public string m_ExportType;
    }

    public class ExchangeUserCredentials
    {
        public ExchangeVer ExchangeVersion;
    }
}
