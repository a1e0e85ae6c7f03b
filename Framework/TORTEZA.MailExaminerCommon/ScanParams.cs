/*
 * Plain data holders that describe a scan request for a reader: which item kinds to report, the
 * export filters, attachment handling and demo limits. ScanParams nests GetParams, which pairs the
 * attachment options with a FilterOption, and FilterOption in turn nests a CheckItemType. Every
 * class has only public fields and no logic, so unset references stay null and unset dates stay
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.MailExaminerCommon
{
    public enum ScanType
    {
        COMPLETEFILE
    }

    public enum Mode
    {
        RECOVERD
    }

    /// <summary>
    /// Which kinds of item a scan reports.
    /// </summary>
    public class CheckItemType
    {
        public bool bChkAll;
        public bool bCkhMail;
        public bool bCkhCalendar;
        public bool bCkhContact;
        public bool bCkhDistList;
        public bool bCkhJournal;
        public bool bCkhTask;
        public bool bCkhNote;
    }

    public class AttachFilterOptions
    {
        public bool ExcludeAll;
    }

    /// <summary>
    /// The items a demo version may export per folder, by kind.
    /// </summary>
    public class ItemDownloadlimit
    {
        public int Maildemolimit;
        public int Calendardemolimit;
        public int Contactdemolimit;
    }

    /// <summary>
    /// The export's filters as a reader applies them to the items it reports.
    /// </summary>
    public class FilterOption
    {
        public bool bAllDocument;
        public bool bInternetHeader;
        public bool bIsEncryption;
        public bool bIsHTML;
        public bool bIsDockLink;
        public bool bIsEmailFilter;
        public bool bIsCalFilter;
        public bool bIsTaskFilter;
        public bool bIsJournalFilter;
        public bool bIsExcludeDupContacts;
        public bool bIsSetSMTP;
        public bool bIsAddCSV;
        public bool bIsFolderMapping;
        public bool bExcludeDelItem;
        public bool bExcludeSentItem;
        public DateTime ObjDateMailFrom;
        public DateTime ObjDateMailTo;
        public DateTime ObjDateCalFrom;
        public DateTime ObjDateCalTo;
        public DateTime ObjDateTaskFrom;
        public DateTime ObjDateTaskTo;
        public DateTime ObjJournalFrom;
        public DateTime ObjJournalTo;
        /// <summary>
        /// Null until set; this list, the three strings and the two dictionaries below have no
        /// initializer.
        /// </summary>
        public List<string> DupContactFields;
        public string SMTPFormat;
        public string DomainName;
        public string CSVFilePath;
        public Dictionary<string, string> CSVDictionary;
        public Dictionary<string, string> objMapFoldDictionary;
        public CheckItemType ObjChkItemType;
    }

    /// <summary>
    /// GetParams is what IReader2.GetFolderItems takes, so a ScanParams carries the same filter
    /// object that per-folder reads use.
    /// </summary>
    public class GetParams
    {
        public AttachFilterOptions AttachFilter;
        public FilterOption ObjectFilter;
    }

    /// <summary>
    /// What a reader's Scan is asked to do.
    /// </summary>
    public class ScanParams
    {
        /// <summary>
        /// Both enums have a single member at value 0, so a new ScanParams already holds
        /// COMPLETEFILE and RECOVERD.
        /// </summary>
        public ScanType m_objScanType;
        public Mode m_objMode;
        public CheckItemType m_ObjScanObjectList;
        public GetParams m_objGetParams;
        public bool m_blIsDemoVersion;
        public ItemDownloadlimit demolimit;
    }
}
