/*
 * Holds the IMAP command fragments a caller joins into requests and the reply strings it compares
 * server output against, all as public static strings. Commands are tagged with "$ ". Most entries
 * are bare verbs or arguments meant to sit between START_TCP_COMMAND and END_TCP_COMMAND. A few,
 * such as the LIST and STORE entries, already carry the tag or the CRLF. Reply entries hold
 * several wordings of the same completion, because servers phrase their tagged OK lines
 * differently.
 */
using System.Collections.Generic;
using TORTEZA.SysMessagingItems;

namespace IMAPWriter
{
    static class CloudMessage
    {
        #region Messages
        /// <summary>
        /// Lowercase, as are the month names, so a case-sensitive comparison against it only
        /// matches lowercased text.
        /// </summary>
        public static string ALL_MAIL = "all mail";
        /// <summary>
        /// Matches the attribute part of a LIST reply line for a folder carrying the \All
        /// attribute, spaces included; the subfolder tag has no \All and no leading space.
        /// </summary>
        public static string LABEL_TAG = " (\\All \\HasNoChildren) ";
        public static string LABEL_SubFolderTag = "(\\HasNoChildren) ";
        
        /// <summary>
        /// A composed command starts with this tag and ends with END_TCP_COMMAND, e.g. "$ " +
        /// SELECT_TCP_COMMAND + name + "\r\n" gives "$ SELECT name\r\n".
        /// </summary>
        public static string START_TCP_COMMAND = "$ ";
        public static string END_TCP_COMMAND = "\r\n";
        public static string LOGIN_TCP_COMMAND = "LOGIN ";
        public static string LOGOUT_TCP_COMMAND = "LOGOUT";
        /// <summary>
        /// Already a full line: tag, LIST with an empty reference and the "*" wildcard for every
        /// mailbox, then CRLF, so it must not be wrapped again.
        /// </summary>
        public static string LIST_TCP_COMMAND = "$ LIST \"\" \"*\"\r\n";
        public static string SELECT_TCP_COMMAND = "SELECT "; // "SELECT [Label]name"
        public static string UID_SERACH_FROM_1_TCP_COMMAND = "UID SEARCH UID 1:*";
        
        /// <summary>
        /// The range 1:* runs from UID 1 to the highest UID; the leading space separates it from
        /// the preceding verb.
        /// </summary>
        public static string UID_FETCH_UID_AND_FLAG = " 1:* (FLAGS UID)";
        /// <summary>
        /// Has no start value, so a UID goes in front: "120" + this gives "120:* (FLAGS UID)",
        /// fetching from UID 120 onward.
        /// </summary>
        public static string UID_FETCH_UID_AND_FLAG_RESUME = ":* (FLAGS UID)";
        public static string UID_FETCH_TCP_COMMAND = "UID FETCH";
        public static string UID_SEARCH_TCP_COMMAND = "UID SEARCH ";
        public static string BODY_HEADER_TCP_COMMAND = "body[header]";
        public static string BODY_HEADER_AND_FLAG_TCP_COMMAND = "(FLAGS body[header])";
        /// <summary>
        /// body[] returns header and text together, unlike body[header] or body[text]; in IMAP a
        /// non-PEEK BODY fetch sets \Seen on the message.
        /// </summary>
        public static string BODY_HEADER_TEXT_TCP_COMMAND = "body[]";
        public static string BODY_TEXT_TCP_COMMAND = "body[text]";
        public static string FETCH_FLAG_COMMAND = "(FLAGS)";
        /// <summary>
        /// Joined as UID_STORE_COMMAND + uid + FLAG_AVOID_CHANGE_COMMAND, e.g. "$ UID STORE 42
        /// -FLAGS (\Seen)\r\n", which clears \Seen; the two ends already hold the tag and the CRLF.
        /// </summary>
        public static string UID_STORE_COMMAND = "$ UID STORE ";
        public static string FLAG_AVOID_CHANGE_COMMAND = " -FLAGS (\\Seen)\r\n";
        
         /// <summary>
         /// Search date criteria: entries with a leading space follow an earlier criterion, so
         /// SINCE + d1 + BEFORE + d2 reads "SINCE d1 BEFORE d2".
         /// </summary>
         public static string SINCE = "SINCE ";
         public static string NOT_BEFORE = " NOT BEFORE ";
         public static string BEFORE = " BEFORE ";
         public static string SEARCH_INFINITE = ":*";
         public static string SEARCH_INFINITE_FROM_1 = " 1:*";
         public static string SEARCH_ON_DATE = "ON ";
         public static string SEARCH_NOT_ON_DATE = " NOT ON ";
         public static string APPEND = "APPEND ";
         
         public static string CREATE_MAILBOX = "CREATE ";//CREATE User.Bin
         public static string NOOP_COMMAND = "NOOP";
         public static string LIST = "LIST";
         /******** RESPONSE STRING ************/

         public static string SUCCESS = "$ OK Success";
         /// <summary>
         /// A bracketed response code that can trail a tagged OK, as in SUCCESS_THROTTLED below.
         /// </summary>
         public static string THROTTLE = "[THROTTLED]";
         public static string YAHOO_SUCCESS_RESPONSE = "$ OK LIST completed";
         public static string YAHOO_FETCH_SUCCESS_RESPONSE = ")\r\n$ OK UID FETCH completed";
         public static string SUCCESS_THROTTLED = "$ OK Success [THROTTLED]";
         /// <summary>
         /// These two end a FETCH reply: the ")" closing the fetched item comes before the tagged
         /// OK, with or without a CRLF between them.
         /// </summary>
         public static string SUCCESS_Open_Braket = ")$ OK Success";
         public static string SUCCESS_Open_Braket_NewLine = ")\r\n$ OK Success";
         public static string BAD_COMMAND = "$ BAD Invalid Arguments";
         public static string BAD = "$ BAD ";
         public static string NO = "$ no";
         public static string UIDLIST_END_NOTIFICATION = "$ OK SEARCH completed (Success)";

         public static string OK = "$ OK";
         public static string OK_COMPLETED = "$ OK Completed";
         public static string OK_iCloud = "\r\n$ OK Completed\r\n";
         public static string RACKSPACE_SUCCESS_RESPONSE = "$ OK List completed.\r\n";
         public static string RACKSPACE_FETCH_COMPLETED = "$ OK Fetch completed.\r\n";

         public static string AUTHENTICATE = "$ OK AUTHENTICATE";
         public static string success = "Success";
         /// <summary>
         /// Prefix of the untagged SEARCH reply; the matching UIDs follow it, separated by spaces,
         /// as in "* SEARCH 3 7 9".
         /// </summary>
         public static string search = "* SEARCH ";
         public static string Star_Search = "SEARCH";
         public static string star = "*";
         /// <summary>
         /// The quoted "/" hierarchy delimiter as it appears in LIST reply lines.
         /// </summary>
         public static string FolderFilter = "\"/\"";
         public static string OpenSquareBracket = "[";
         public static string QuotationMark = "\"";
         public static string EmlExtension = ".eml";
         public static string NormalAttachment = "0";
         public static string EmbbededAttachment = "1";
         public static string seen = "\\Seen";
         public static string read = "read";
         public static string Closing_braket = ")";
         public static string Opening_braket = "(";
         public static string Fetch = "FETCH";
         public static string Flags = "FLAGS";
         public static string UID = "UID";
         public static string Read_identifier = "1";
         public static string UnRead_identifier = "0";
         public static string identifier_Separater = "-";
         public static string LOCAL_AREA_CONNECTION = "local area connection";
         public static string OK_FETCH_COMPLETED = "$ OK FETCH Completed";
         public static string RFC_SIZE = "RFC822.SIZE";
         public static string BYE_OVERQUOTA = "BYE [OVERQUOTA] Account exceeded command or bandwidth limits";
         public static string BYE_SYSTEM_ERROR = "* BYE System Error";
         /// <summary>
         /// Continuation replies: after an APPEND announces a literal, the server sends a "+" line
         /// before the message bytes are sent.
         /// </summary>
         public static string GO_AHED= "+ go ahead\r\n";
         public static string READY_FOR_LITERALS = "+ Ready for literal data\r\n";
         /// <summary>
         /// Two pairs of CREATE replies: the first of each pair reports that the folder already
         /// exists, the second a completed create.
         /// </summary>
         public static string IBM_CREATE_RESPONSE1 = "$ NO CREATE A folder or view with this name already exists.";
         public static string IBM_CREATE_RESPONSE2 = "$ OK CREATE completed\r\n";
         public static string GOOGLE_CREATE_RESPONSE1 = "$ NO [ALREADYEXISTS] Duplicate folder name";
         public static string GOOGLE_CREATE_RESPONSE2 = "$ OK Success";


        #region Month Name

         /// <summary>
         /// Month names in lowercase, January through December.
         /// </summary>
         public static string January = "january";
         public static string February = "february";
         public static string March = "march";
         public static string April = "april";
         public static string May = "may";
         public static string June = "june";
         public static string July = "july";
         public static string August = "august";
         public static string September = "september";
         public static string October = "october";
         public static string November = "november";
         public static string December = "december";
         #endregion
        #endregion 
    }
}
