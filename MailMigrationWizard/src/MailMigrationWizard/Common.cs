/*
 * Holds application-wide constants: display and configuration strings, tree icon keys, completion
 * prompts, and a shared slot for a resource string manager. Everything is static and nested inside
 * Common, so callers reach a value through its path, for example Common.Strings.IconKeys.Inbox.
 */
using System;
namespace MailMigrationWizard
{
    class Common
    {
        #region Classes
        internal class ClassObjects
        {
            /// <summary>
            /// Starts as null and is not assigned in this file, so it must be set before it is
            /// used.
            /// </summary>
            internal static SYSLocalLibrary.ClassResourceManager ResourceStrManager = null;
        }
        #endregion
        #region String Constants
        internal class Strings
        {
            #region Common
            /// <summary>
            /// Several string constants are declared in one statement here and in the lines below.
            /// </summary>
            internal static string FileName = "File Name", Type = "Type", UserSMTP = "UserSMTP";
            internal static string AppLanguage = "en-US";
            /// <summary>
            /// Fields set to empty strings here are blank until other code assigns them, since none
            /// of them is read-only.
            /// </summary>
            internal static string Company = "PrinoVex ", Link = "", COMLibPath = "",
                                Product = "Exchange Import", Version = "";
            internal static string VersionSequence = "";
            internal static string ProductWebsite = "", BuyWebsite = "", BuyMxLink = "", HelpWebsite = ""; 
            internal static string PDFHostApp = "sysExportHostApplication", ReleaseBuild = "";
            internal static string AppDirPath = "", ScanFileExt = "";
            internal static string ReaderName = "";
            internal static string MboxExt = ".mbox";
            internal static string SupportMailID = "support@vendor.example";
            internal static string MailSubject = "Error Logs";
            internal static string RemoteToolFolder = "Team Viewer";
            internal static string RemoteToolName = "TeamViewer.exe";
            internal static string DownloadLableText = "Please wait...";
            internal static string DownloadHeaderText = "Downloading";
            internal static string ExtractHeaderText = "Extracting";
            /// <summary>
            /// Used as a file name prefix and ends with an underscore so that a suffix can be added
            /// after it.
            /// </summary>
            internal static string ScanReportFileName = "PrinoVex_ScanReport_";
            internal static string SrNo = "Sr.No.";

            internal static string ReaderType = "ReaderType";
            internal static string IndexStoragePath = "IndexStoragePath";
            internal static string SerializeFilePath = "SerializeFilePath";

            /// <summary>
            /// A regular expression character class that matches a hyphen, an equals sign or an
            /// apostrophe; the hyphen comes first, so it is read literally and not as a range.
            /// </summary>
            internal static string InvalidCharactersRegEx = "[-=']";

            /// <summary>
            /// File name only, with no directory; it is resolved against whatever base path the
            /// caller uses.
            /// </summary>
            internal static string ExportOptionFile = "ExportOptions.xml";
            
            #endregion
            #region IconKeys
            /// <summary>
            /// Keys for the icons of standard mail folders in a tree view; RssFeeds maps to the key
            /// "RssFeed", which has no trailing s.
            /// </summary>
            internal class IconKeys
            {
                internal static string RootFolder = "Root-Folder",
                                FileIcon_16 = "FileIcon_16",
                                FolderIcon = "FolderIcon",
                                Inbox = "Inbox",
                                Outbox = "Outbox",
                                SentItems = "SentItems",
                                Drafts = "Drafts",
                                JunkEmail = "JunkEmail",
                                DeletedItems = "DeletedItems",
                                Contacts = "Contacts",
                                Journal = "Journal",
                                Notes = "Notes",
                                Tasks = "Tasks",
                                Calendar = "Calendar",
                                SearchRoot = "SearchRoot",
                                RssFeeds = "RssFeed";
            }
            #endregion
        }
        #endregion
        internal class Messages
        {
            #region Completion/Error Messages
            /// <summary>
            /// The four prompts differ only in the file type they name, so the caller picks the one
            /// that matches the source format.
            /// </summary>
            internal static string NSFCompleteMessage = "Do you want to continue the Export for more NSF file(s)?";
            internal static string PSTCompleteMessage = "Do you want to continue the Export for more PST file(s)?";
            internal static string OSTCompleteMessage = "Do you want to continue the Export for more OST file(s)?";
            internal static string EDBCompleteMessage = "Do you want to continue the Export for more EDB file(s)?";
            
            #endregion
        }
    }
}
