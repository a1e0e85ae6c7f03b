/*
 * Writes mail items and folders into a mailbox on an IMAP server, and reports each item through
 * export success and failure events. The constructor picks one of two modes and keeps it for the
 * instance's life. In the Chilkat mode, one logged-in Chilkat.Imap session does folder creation
 * and appends, and a background thread keeps it alive with NOOP. In the raw-command mode, a
 * session on the writer's own TcpClient and SslStream creates folders with CREATE and NOOP. Each
 * AddItem starts a worker thread that opens its own connection, logs in and sends APPEND. A shared
 * counter and a ManualResetEvent cap how many workers run at once. Callers must build the writer,
 * call AddFolder before AddItem for that folder, and call Release at the end.
 */
using System;
using System.Text;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using Logger;
using System.Net.Sockets;
using Chilkat;
using System.IO;
using System.Net.Security;
using System.Threading;
using System.Collections.Generic;
using System.Net;

namespace IMAPWriter
{
    /// <summary>
    /// Both modes rely on per-instance state that the constructor sets up: CloudServer, the server
    /// name, and either m_ObjIMAPClient or m_TCPClient with m_SslStream. Any code that reads that
    /// state must run after a constructor that did not throw.
    /// </summary>
    internal class IMAPWriter : IMailboxWriter, IWriter
    {

        /// <summary>
        /// Static, so every writer instance logs through this one logger.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger(string.Empty);

        /// <summary>
        /// Folder in which GetEMLPath writes the temporary .eml files it creates for mails that
        /// have no EML file of their own.
        /// </summary>
        internal string m_TmpFolderPath = null;
        /// <summary>
        /// The IBM Verse fallback in the constructor rewrites this to a regional host, and every
        /// later connection, TLS handshake and Chilkat connect uses the rewritten value.
        /// </summary>
        internal string m_IMAPServerName = null;
        private string m_Userid = null;
        private string m_Password = null;
        /// <summary>
        /// Written by InternetConnectionCheck with the result of its last DNS lookup.
        /// </summary>
        private bool m_bInternetConnection = false;
        /// <summary>
        /// Chooses the raw-command branch in AddFolder and AddItem. The constructor sets it from
        /// Constants.UseImapCommands, which also chooses the kind of session.
        /// </summary>
        internal bool m_bUseIMAPCommands = false;
        /// <summary>
        /// Set to true while SaveEmlToFolder runs a Chilkat append, so that ExecuteNoopCommand does
        /// not send NOOP on the same session at the same time.
        /// </summary>
        internal bool m_IsBusy = false;
        private int m_IbmRetryCount = 0;
        /// <summary>
        /// Counts the retries that CreateTCPForEmails makes while there is no network. Nothing
        /// shown resets it, so the limit of 20 applies across the whole life of the instance.
        /// </summary>
        private int m_counter = 0;
        /// <summary>
        /// Number of AppendEmail workers that have started and not yet finished. AddItem changes it
        /// with Interlocked.Increment and AppendEmail with Interlocked.Decrement.
        /// </summary>
        internal int m_ThreadCounter = 0;
        /// <summary>
        /// Counts the re-login retries in SaveEmlToFolder. A successful append resets it to 0.
        /// </summary>
        internal int m_RetryCount = 0;
        /// <summary>
        /// Folder paths that AddFolder has already created or found, mapped to their FolderID. A
        /// path already in this map makes AddFolder return true without contacting the server.
        /// </summary>
        internal Dictionary<string, FolderID> m_FolderIDCollection = null;
        /// <summary>
        /// Created non-signalled. AppendEmail sets it when a worker finishes, which wakes the
        /// AddItem calls waiting for a free slot under Constants.ThreadLimit.
        /// </summary>
        internal ManualResetEvent m_ManualResetEvent = null;
        /// <summary>
        /// The constructor's raw-command connection, used by CreateMailbox and the NOOP commands.
        /// Appends do not use it, because each AppendEmail opens a connection of its own.
        /// </summary>
        private TcpClient m_TCPClient = null;
        private SslStream m_SslStream = null;
        /// <summary>
        /// The Chilkat session used in Chilkat mode. ExecuteNoopCommand loops while this is
        /// non-null, so Release setting it to null ends that thread.
        /// </summary>
        private Chilkat.Imap m_ObjIMAPClient = null;
        /// <summary>
        /// The server type, taken from the host name. It chooses the folder-path separator and the
        /// folder-creation branch in AddFolder, the path rewriting in AppendEmail and
        /// SaveEmlToFolder, and which create-response strings count as success.
        /// </summary>
        Constants.CloudPlatform CloudServer;

        #region Constructor
        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="p_UserName"></param>
        /// <param name="p_Password"></param>
        /// <param name="p_IMapServerName"></param>
        /// <param name="p_PortNumber"></param> 
        /// <param name="p_Status"></param>
        public IMAPWriter(string p_UserName,
                                string p_Password,
                                string p_IMapServerName,
                                Int32 p_PortNumber,
                            ref bool p_Status,string p_TempPath)
        {
            // p_Status starts false and becomes true only after a login succeeds. If it is still
            // false at the end, the constructor throws.
            p_Status = false;
            m_FolderIDCollection = new Dictionary<string, FolderID>();
            m_ManualResetEvent = new ManualResetEvent(false);
            // Constants.PortNumber is static, so this port becomes the port that every later
            // connection uses, including connections made by other writer instances.
            Constants.PortNumber = p_PortNumber;
            m_Password = p_Password;
            m_Userid = p_UserName;
            m_IMAPServerName = p_IMapServerName;
            m_TmpFolderPath = p_TempPath;
            m_bUseIMAPCommands = Constants.UseImapCommands;

            // Each test runs on its own, so a later match overrides an earlier one. A host name
            // that matches none leaves CloudServer at the enum's default value.
            if (m_IMAPServerName.ToLower().Contains(".collabserv.com"))
                CloudServer = Constants.CloudPlatform.IBMVerse;
            if (m_IMAPServerName.ToLower().Contains("imap.gmail.com"))
                CloudServer = Constants.CloudPlatform.Google;
            if (m_IMAPServerName.ToLower().Contains("outlook.office365.com"))
                CloudServer = Constants.CloudPlatform.Office365;
            if (m_IMAPServerName.ToLower().Contains("imap.mail.yahoo.com"))
                CloudServer = Constants.CloudPlatform.Yahoo;
            // Chilkat mode. A failed connect throws out of ValidateUserusingChilkat, and for
            // servers other than IBM Verse that exception leaves the constructor uncaught.
            if (!Constants.UseImapCommands)  
            {
                //if TCP transaction is not allowed ,Chilkat must be used
                //Authenticate using chilkat
                ValidateUserusingChilkat(ref p_Status);

                //IBM CLOUD CHANGED ---START

                if (CloudServer == Constants.CloudPlatform.IBMVerse && !p_Status)
                {
                    // IBM Verse fallback: if the configured host rejects the login, the loop tries
                    // the three regional hosts in order, i = 1, 2, 3. It stops at the first
                    // successful login and leaves m_IMAPServerName set to that host.
                    int i = 1;
                    while (i <= 3)
                    {
                        try
                        {
                            switch (i)
                            {
                                case 1:
                               m_IMAPServerName = "imap.notes.na.collabserv.com";
                                break;
                                case 2:
                                m_IMAPServerName = "imap.notes.ap.collabserv.com";
                                break;
                                case 3:
                                m_IMAPServerName = "imap.notes.ce.collabserv.com";
                                break;
                            }
                            // A failed connect throws here. The catch below swallows it, and the
                            // loop moves on to the next regional host.
                            ValidateUserusingChilkat(ref p_Status);
                            if (p_Status)
                                break;
                        }
                        catch (Exception)
                        { }
                        ++i;
                    }
                }

      
                // The keep-alive thread starts only after a successful login. Its loop runs until
                // Release sets m_ObjIMAPClient to null.
                if (p_Status)
                {
                    Thread maintainIMAPConnection = new Thread(ExecuteNoopCommand);
                    maintainIMAPConnection.SetApartmentState(ApartmentState.STA);
                    maintainIMAPConnection.Start();
                }
            }
            else
            {
                //Creating TCP Conneciton
                CreateTCPForEmails(ref m_TCPClient);
                //To get stream data from TCPClient (Ssl.Stream)
                GetSslStream(ref m_SslStream, ref m_TCPClient);

                // The read timeout is 120000 ms, which is two minutes, for the constructor's
                // session. AppendEmail workers use Constants.TCPClientReceiveTimeOut instead.
                m_SslStream.ReadTimeout = 120000;
                //authenticate and login by  sending Authenticate and Login commands
                if (AuthenticateAndLoginforEmail(ref m_TCPClient, ref m_SslStream))
                {
                    p_Status = true;
                }
                //IBM CLOUD CHANGED ---START
                else
                {
                    // In raw mode, IBM Verse gets the same three regional hosts, tried one after
                    // another. Each attempt opens a new TcpClient and SslStream, and
                    // CreateTCPForEmails closes the previous client first.
                    if (CloudServer == Constants.CloudPlatform.IBMVerse)
                    {
                        if (!p_Status)
                        {
                            m_IMAPServerName = "imap.notes.na.collabserv.com";
                            //Creating TCP Conneciton
                            CreateTCPForEmails(ref m_TCPClient);
                            //To get stream data from TCPClient (Ssl.Stream)
                            GetSslStream(ref m_SslStream, ref m_TCPClient);

                            m_SslStream.ReadTimeout = 120000;
                            //authenticate and login by  sending Authenticate and Login commands
                            if (AuthenticateAndLoginforEmail(ref m_TCPClient, ref m_SslStream))
                            {
                                p_Status = true;
                            }
                        }

                        if (!p_Status)
                        {
                            m_IMAPServerName = "imap.notes.ap.collabserv.com";
                            //Creating TCP Conneciton
                            CreateTCPForEmails(ref m_TCPClient);
                            //To get stream data from TCPClient (Ssl.Stream)
                            GetSslStream(ref m_SslStream, ref m_TCPClient);

                            m_SslStream.ReadTimeout = 120000;
                            //authenticate and login by  sending Authenticate and Login commands
                            if (AuthenticateAndLoginforEmail(ref m_TCPClient, ref m_SslStream))
                            {
                                p_Status = true;
                            }
                        }
                        if (!p_Status)
                        {
                            m_IMAPServerName = "imap.notes.ce.collabserv.com";
                            //Creating TCP Conneciton
                            CreateTCPForEmails(ref m_TCPClient);
                            //To get stream data from TCPClient (Ssl.Stream)
                            GetSslStream(ref m_SslStream, ref m_TCPClient);

                            m_SslStream.ReadTimeout = 120000;
                            //authenticate and login by  sending Authenticate and Login commands
                            if (AuthenticateAndLoginforEmail(ref m_TCPClient, ref m_SslStream))
                            {
                                p_Status = true;
                            }
                        }
                    }
                }
                //IBM CLOUD CHANGED ---END

                if (p_Status)
                {
                    // A NOOP is sent after a successful login, and its reply is read and
                    // discarded.
                    ReceiveResponseParams objRequestResponseParam = new ReceiveResponseParams();
                    objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.NOOP_COMMAND + CloudMessage.END_TCP_COMMAND;
                    objRequestResponseParam.ssl = m_SslStream;
                    objRequestResponseParam.bAppendDataTofile = false;
                    WriteToStream(ref m_TCPClient, objRequestResponseParam);
                    objRequestResponseParam = null;
                }
            }

            // A plain Exception is thrown when no login succeeded. By then the ref flag p_Status
            // holds false for the caller.
            if (!p_Status)
                throw new Exception();
        }
        #endregion


        public event ExportDriveFull OnExportDriveFull;

        public event ExportFailure OnExportFailure;

        public event ExportSuccess OnExportSuccess;

        public event ExportFileNameChanged onExportFileNameChanged;

        public event UserAuthentication eve_UserAuthentication;


        #region code 06-04-17

        #region private member


        /// <summary>
        /// Opens a new Chilkat.Imap on the current m_IMAPServerName, logging out of any previous
        /// session first. p_Status reports whether login succeeded. A failed TCP or SSL connect throws
        /// instead of returning false, so callers can tell a failed connection from rejected
        /// credentials.
        /// </summary>
        private void ValidateUserusingChilkat(ref bool p_Status)
        {
            p_Status = false;
            if (m_ObjIMAPClient != null)
                m_ObjIMAPClient.Logout();
            m_ObjIMAPClient = new Chilkat.Imap();
            m_ObjIMAPClient.ClearSessionLog();
            m_ObjIMAPClient.Ssl = true;
            m_ObjIMAPClient.PeekMode = true;
            m_ObjIMAPClient.Port = Constants.PortNumber;
            m_ObjIMAPClient.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
            // Connect uses Ssl and the static port set above. Login reports its result through
            // p_Status, while a failed connect throws.
            if (m_ObjIMAPClient.Connect(m_IMAPServerName))
            {
                if (m_ObjIMAPClient.Login(m_Userid, m_Password))
                {
                    p_Status = true;
                }
                else
                {
                    p_Status = false;
                }
            }
            else
                throw new Exception();
        }
        /// <summary>
        /// Connects to IMap
        /// </summary>
        /// <returns></returns>
        private void GetSslStream( ref SslStream p_SslStream, ref TcpClient p_TcpClient)
        {
            try
            {
                // The stream is cleared first, so a failure while wrapping leaves p_SslStream null
                // and is only logged.
                p_SslStream = null;

                // No certificate-validation callback is passed, so AuthenticateAsClient later
                // applies the framework's default server-certificate check against
                // m_IMAPServerName.
                p_SslStream = new SslStream(p_TcpClient.GetStream(), false);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", "GetSslStream() ", ex);
            }
        }

        /// <summary>
        /// Sends CREATE for one mailbox on the constructor's session and returns the server's reply
        /// text. It returns null if an exception was logged, or whatever WriteToStream returned.
        /// </summary>
        private string CreateMailbox(string p_Path)
        {
            string strResponse = null;
            try
            {
                ReceiveResponseParams objRequestResponseParam = new ReceiveResponseParams();
                // The path is sent as a quoted string. Each quote is escaped with a backslash, and
                // CR and LF are removed. For example, a"b is sent as "a\"b".
                objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.CREATE_MAILBOX + "\"" + p_Path.Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "") + "\"" + CloudMessage.END_TCP_COMMAND;
                objRequestResponseParam.ssl = m_SslStream;
                objRequestResponseParam.bAppendDataTofile = false;
                strResponse = WriteToStream(ref m_TCPClient, objRequestResponseParam);
                objRequestResponseParam = null;
                objRequestResponseParam = new ReceiveResponseParams();
                // After the CREATE, a NOOP is sent and its reply is discarded.
                objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.NOOP_COMMAND + CloudMessage.END_TCP_COMMAND;
                objRequestResponseParam.ssl = m_SslStream;
                objRequestResponseParam.bAppendDataTofile = false;
                WriteToStream(ref m_TCPClient, objRequestResponseParam);
                objRequestResponseParam = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", "CreateMailbox () ", ex);
            }
            return strResponse;
        }
        #endregion

        /// <summary>
        /// Creates every level of the folder's path on the server, one level at a time, and records
        /// the folder in m_FolderIDCollection. Which branch runs depends on CloudServer.
        /// </summary>
        public bool AddFolder(Folder p_objFolder)
        {
            string strFunctionName = "AddFolder";
            bool bReturnVal = false;
            string strFolderPath = null;

            try
            {
                #region main code
                string[] arrfolderPath;
                // Outer backslashes are trimmed, and each doubled backslash is reduced to one. For
                // example, \\Inbox\\Work\\ becomes Inbox\Work.
                strFolderPath = p_objFolder.m_folderPath.Trim('\\');
                strFolderPath = strFolderPath.Replace(@"\\", @"\");
                // The lookup key is the folder path with its outer backslashes trimmed. A folder
                // already created returns true at once, in the else branch below.
                if (!m_FolderIDCollection.ContainsKey(p_objFolder.m_folderPath.Trim('\\')))
                {
                    string strCurrentPath = null;
#region foldercheck
                    string PathResponse = null;



                    switch (CloudServer)
                    {
                        case Constants.CloudPlatform.Yahoo:
                        case Constants.CloudPlatform.Google:
                            // Google and Yahoo use '/' as the separator. Adding a slash and then
                            // trimming both ends removes any leading or trailing separator before
                            // the split.
                            strFolderPath=strFolderPath.Replace('\\','/');
                            strFolderPath += "/";
                            strFolderPath = strFolderPath.Trim('/');

                            // Each part adds one level to strCurrentPath. For Inbox/Work/Sub, the
                            // levels are created in the order Inbox, Inbox/Work, Inbox/Work/Sub.
                            arrfolderPath = strFolderPath.Split('/');
                            foreach (var strFolder in arrfolderPath)
                            {
                                try
                                {
                                    PathResponse = null;
                                    // strCurrentPath starts as null, so the first level becomes
                                    // "/Inbox", and the trim turns it into "Inbox".
                                    strCurrentPath = strCurrentPath + '/' + strFolder;
                                    strCurrentPath = strCurrentPath.Trim('/');

                                    if (m_bUseIMAPCommands)
                                    {
                                        // In raw mode, the folder is recorded under its full path
                                        // as soon as any level's CREATE reply contains one of the
                                        // two Google create responses.
                                        PathResponse = CreateMailbox(strCurrentPath.Trim('/'));
                                        if ((PathResponse.Contains(CloudMessage.GOOGLE_CREATE_RESPONSE1)
                                            || PathResponse.Contains(CloudMessage.GOOGLE_CREATE_RESPONSE2)) && !m_FolderIDCollection.ContainsKey(p_objFolder.m_folderPath))
                                        {
                                            m_FolderIDCollection.Add(p_objFolder.m_folderPath, p_objFolder.m_objFolderID);
                                        }
                                    }
                                    else
                                    {
                                        // In Chilkat mode, the result follows the last level
                                        // handled. A CREATE failure counts as success if SELECT
                                        // then finds the mailbox, which covers a level that
                                        // already exists.
                                        if (!m_FolderIDCollection.ContainsKey(strCurrentPath))
                                        {
                                            // code to create a folder on IMAP server with the give folder path;
                                            if (m_ObjIMAPClient.CreateMailbox(strCurrentPath))
                                            {
                                                // Only the full target path is recorded in
                                                // m_FolderIDCollection. Intermediate levels are
                                                // created without being recorded.
                                                if (strCurrentPath.Equals(strFolderPath))
                                                {
                                                    m_FolderIDCollection.Add(p_objFolder.m_folderPath, p_objFolder.m_objFolderID);
                                                    bReturnVal = true;
                                                }
                                            }
                                            else
                                            {
                                                // code to check weather the folder already exits or not
                                                if (m_ObjIMAPClient.SelectMailbox(strCurrentPath))
                                                    bReturnVal = true;
                                                else
                                                    bReturnVal = false;
                                            }
                                        }
                                        else
                                        {
                                            // A level that is already in the map counts as
                                            // present, and no server call is made.
                                            bReturnVal = true;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName + "::foreach ::", ex);
                                }
                            }                          


                            // The reply from the last level is checked once more after the loop,
                            // and the folder is recorded if it has not been added yet.
                            if (m_bUseIMAPCommands)
                                if ((PathResponse.Contains(CloudMessage.GOOGLE_CREATE_RESPONSE1)
                                    || PathResponse.Contains(CloudMessage.GOOGLE_CREATE_RESPONSE2)) && !m_FolderIDCollection.ContainsKey(p_objFolder.m_folderPath))
                                {
                                    m_FolderIDCollection.Add(p_objFolder.m_folderPath, p_objFolder.m_objFolderID);
                                }

 

                            break;
                        // IBM Verse always sends raw CREATE commands through CreateMailbox on the
                        // TCP session, whatever m_bUseIMAPCommands says.
                        case Constants.CloudPlatform.IBMVerse:

                            // The path is split on single backslashes, because doubled ones were
                            // already reduced above.
                            strFolderPath = strFolderPath.Trim('\\');
                            arrfolderPath = strFolderPath.Split('\\');
                            foreach (var strFolder in arrfolderPath)
                            {
                                try
                                {
                                    PathResponse = null;
                                    // The verbatim @"\\" appends two backslash characters. For
                                    // parts A and B, the levels sent are A and then A, two
                                    // backslashes, B, after the trailing pair is trimmed.
                                    strCurrentPath = strCurrentPath + strFolder + @"\\";

                                    // Creating each level in turn makes parent folders exist
                                    // before their children.
                                    PathResponse = CreateMailbox(strCurrentPath.Trim('\\'));
                                    // Halving the doubled backslashes turns the level back into
                                    // the folder's own path form, so the folder is recorded only
                                    // when the full path has been created.
                                    if ((PathResponse.Contains(CloudMessage.IBM_CREATE_RESPONSE1)
                                               || PathResponse.Contains(CloudMessage.IBM_CREATE_RESPONSE2))
                                               && (!m_FolderIDCollection.ContainsKey(p_objFolder.m_folderPath)
                                                    && strCurrentPath.Replace(@"\\", @"\").Trim('\\').Equals(p_objFolder.m_folderPath.Trim('\\'))))
                                    {
                                        m_FolderIDCollection.Add(p_objFolder.m_folderPath, p_objFolder.m_objFolderID);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }


                            // The reply from the last level is checked again after the loop,
                            // without the path comparison.
                            if ((PathResponse.Contains(CloudMessage.IBM_CREATE_RESPONSE1)
                                      || PathResponse.Contains(CloudMessage.IBM_CREATE_RESPONSE2))
                                      && (!m_FolderIDCollection.ContainsKey(p_objFolder.m_folderPath)))
                            {
                                m_FolderIDCollection.Add(p_objFolder.m_folderPath, p_objFolder.m_objFolderID);
                            }
                            break;
                        case Constants.CloudPlatform.Office365:

                            break;
                    }
                    #endregion

                    // A NOOP follows the folder creation on the raw session, and its reply is
                    // discarded.
                    if (m_bUseIMAPCommands)
                    {
                        ReceiveResponseParams objRequestResponseParam = new ReceiveResponseParams();
                        objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.NOOP_COMMAND + CloudMessage.END_TCP_COMMAND;
                        objRequestResponseParam.ssl = m_SslStream;
                        objRequestResponseParam.bAppendDataTofile = false;
                        WriteToStream(ref m_TCPClient, objRequestResponseParam);
                        objRequestResponseParam = null;
                    }
                }
                else
                {
                    // The folder was already created earlier, so nothing is sent to the server.
                    bReturnVal = true;
                }
                strFolderPath = null;
                #endregion
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
                bReturnVal = false;
            }
            return bReturnVal;
        }
        /// <summary>
        /// Decodes a modified UTF-7 mailbox name. Text outside '&amp;'...'-' runs is copied byte by
        /// byte, "&amp;-" becomes '&amp;', and each run between them is decoded as modified base64
        /// into UTF-16 big-endian text.
        /// </summary>
        public string FromModifiedUTF7String(string str)
        {
            // A name without '&' has no encoded runs and is returned unchanged.
            if (!str.Contains("&")) return str;

            byte[] bytes = ASCIIEncoding.ASCII.GetBytes(str);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == '&')
                {
                    // An '&' as the last byte has nothing after it to decode, so this throws a
                    // FormatException.
                    if (bytes.Length <= ++i)
                        throw new FormatException("incorrect form");

                    // "&-" is the escape for a literal '&'.
                    if (bytes[i] == '-')
                    {
                        sb.Append('&');
                        continue;
                    }

                    // Collects the run up to the closing '-'. The outer loop's i++ then steps past
                    // that '-'. A run with no '-' goes on to the end of the string.
                    StringBuilder sb2 = new StringBuilder();
                    for (; i < bytes.Length; i++)
                    {
                        // The '-' ends the run and is not part of the encoded text.
                        if (bytes[i] == '-') break;
                        sb2.Append((char)bytes[i]);
                    }
                    sb.Append(FromModifiedUTF7(sb2.ToString()));
                    continue;
                }
                sb.Append((char)bytes[i]);
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// Decodes the run into UTF-16 big-endian bytes, then into text.
        /// </summary>
        private string FromModifiedUTF7(string str)
        {
            return Encoding.BigEndianUnicode.GetString(FromModifiedBase64(str));
        }
        /// <summary>
        /// Modified base64 uses ',' instead of '/' and leaves out the '=' padding, so this restores
        /// both before calling Convert.FromBase64String.
        /// </summary>
        private byte[] FromModifiedBase64(string str)
        {
            str = str.Replace(',', '/');
            // Gives the padding needed to reach a multiple of 4. Length 3 gives (4-3)&3 = 1 '=',
            // length 6 gives (-2)&3 = 2, and length 8 gives 0.
            int n = (4 - str.Length) & 3;

            if (n == 4)
                return Convert.FromBase64String(str);

            // A length such as 5 gives (-1)&3 = 3. No valid base64 length needs three pad
            // characters, so the run is rejected.
            if (n == 3)
                throw new FormatException("incorrect form");

            // For example, a run of length 7 gets one '=' and becomes 8 characters before
            // decoding.
            return Convert.FromBase64String(str + new string('=', n));
        }
        /// <summary>
        /// Not supported by this writer.
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <param name="p_objParams"></param>
        /// <returns></returns>
        public bool AddFolderItems(Folder p_objFolder, CreateParams[] p_objParams)
        {
            return false;
        }

        /// <summary>
        /// This function is not required in CLoud Writer.
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <param name="p_objItems"></param>
        /// <returns></returns>
        public bool AddFolderItems(Folder p_objFolder, GenericMessageItem[] p_objItems)
        {
            return false;
        }
        /// <summary>
        /// Treats a successful DNS lookup of a fixed public host name as proof that the network is
        /// up. It records the result in m_bInternetConnection and returns it.
        /// </summary>
        private bool InternetConnectionCheck()
        {
            try
            {
                // Only the lookup matters. The resolved addresses are not used, and a failed
                // lookup throws into the catch below.
                IPHostEntry hostEntry = System.Net.Dns.GetHostEntry("www.google.com");
                m_bInternetConnection = true;
                return true;
            }
            catch (Exception ex)
            {
                m_bInternetConnection = false;
                m_objLogFile.LogError("IMAPWriter", "InternetConnectionCheck()", ex);
                return false;
            }
        }


        /// <summary>
        /// Queues one mail for writing into p_objFolder's path. In raw mode the append runs on a
        /// new thread and the results come only through the export events. In Chilkat mode it runs
        /// on the caller's thread.
        /// </summary>
        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            string strFunctionName = "AddItem";
            bool bReturnVal = false;
            ThreadData objThradData = null;
            try
            {
                // If either argument is null, nothing is done and false is returned.
                if (p_objFolder != null && p_objParams != null)
                {
                    if (m_bUseIMAPCommands)
                    {
                        // The increment counts this call before it waits. With a limit of 4, three
                        // running workers plus this call give 4, so this call polls every 500 ms
                        // until a finishing worker brings the count down to 3.
                        if (Interlocked.Increment(ref m_ThreadCounter) >= Constants.ThreadLimit)
                        {
                            m_ManualResetEvent.Reset();
                            while (m_ThreadCounter >= Constants.ThreadLimit)
                                m_ManualResetEvent.WaitOne(500);
                        }
                        // The worker gets a cloned Mail and its own ThreadData, not the caller's
                        // parameter object. The item must therefore be a Mail, or the cast throws.
                        objThradData = new ThreadData();
                        objThradData.Path = p_objFolder.m_folderPath;
                        GenericMessageItem objGenericMessageItem = new TORTEZA.SysMessagingItems.Mail();
                        objGenericMessageItem.Clone((Mail)p_objParams.objGenericMsgItem);
                        objThradData.objGenericMsgItem = objGenericMessageItem;
                        ThreadStart entryPoint = delegate()
                        {
                            AppendEmail(objThradData);
                        };
                        // The thread is started and not joined, so this branch returns false
                        // whatever the outcome. The result reaches callers through OnExportSuccess
                        // and OnExportFailure.
                        Thread objThread = new Thread(entryPoint);
                        objThread.Start();
                    }
                    else
                    {
                        // Chilkat mode shares the one session, so the append runs on the caller's
                        // thread, and its bool result is returned.
                        objThradData = new ThreadData();
                        objThradData.Path = p_objFolder.m_folderPath;
                        objThradData.objGenericMsgItem = p_objParams.objGenericMsgItem;
                        bReturnVal = StartExecution(objThradData);
                    }
                }
                return bReturnVal;
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
                return bReturnVal;
            }
            finally
            {
            
            }

        }


        #region Appendemial
        /// <summary>
        /// This is core function to parse compound file store and save it in destination  IMAP server
        /// </summary>
        /// <param name="p_objThreadData">
        /// ThreadData.Path Contains Folder Path to Save
        /// ThreadData.EmlPath Contaisn Path of EML File which Saves in IMAP Destination path.
        /// ThreadData.Unread CONTAINS UNREAD TAG IF EMAIL TO BE SAVED AS UNREAD
        /// </param>
        private void AppendEmail(object objThreadData)
        {
            string strFunctionName = "AppendEmail";
            TcpClient objTcpClient = null; SslStream objSslStream = null;
            string strDestipath = ((ThreadData)objThreadData).Path; string tmpEMLPath = null;
            ReceiveResponseParams objRequestResponseParam = null;
            bool unReadFlag = false;
            int eMLMailLength = 0;
            try
            {
                // Runs on a worker thread started by AddItem. Every worker uses its own TcpClient
                // and SslStream, so several appends can run in parallel without sharing a stream.
                CreateTCPForEmails(ref objTcpClient);
                // If the first connect fails, up to three more attempts are made at once, with no
                // delay between them.
                if (objTcpClient == null || !objTcpClient.Connected)
                {
                    // Retry 3 times to connect if server is busy
                    for (int i = 0; i < 3; i++)
                    {
                        CreateTCPForEmails(ref objTcpClient);
                        if (objTcpClient != null && objTcpClient.Connected)
                        {
                            break;
                        }
                    }
                }
                // After four failed connects the mail is only logged. No export event is raised,
                // and the finally block still frees the thread slot.
                if (objTcpClient == null || !objTcpClient.Connected)
                {
                    m_objLogFile.LogError("IMAPWriter", strFunctionName, "========================UNABLE TO CONNECT TO IMAP SERVER=====================");
                }
                else
                {
                    GetSslStream(ref objSslStream, ref objTcpClient);

                    // Worker connections use the configured receive timeout, not the constructor's
                    // two minutes.
                    objSslStream.ReadTimeout = Constants.TCPClientReceiveTimeOut;
                    if (AuthenticateAndLoginforEmail(ref objTcpClient, ref objSslStream))
                    {
                        // Outer backslashes come off the destination so that it matches the folder
                        // names that AddFolder created.
                        strDestipath = strDestipath.Trim('\\');

                        GenericMessageItem objGenericMsgItem = ((ThreadData)objThreadData).objGenericMsgItem;

                        // tmpEMLPath comes back empty when the mail could not be converted to EML.
                        // In that case nothing is sent and no event is raised.
                        GetEMLPath(objGenericMsgItem, ref tmpEMLPath, ref unReadFlag);

 
                        if (!string.IsNullOrEmpty(tmpEMLPath))
                        {
                            // Google folders were created with '/' separators, so the destination
                            // is changed to match them.
                            if (Constants.CloudPlatform.Google == CloudServer)
                                strDestipath = strDestipath.Replace('\\', '/');

                            Email objEmlStream = new Email();

                            objEmlStream.LoadEml(tmpEMLPath);   //Load Eml File- TMP EMl File
                            
                            // The literal length in the APPEND command is taken from the whole
                            // MIME text of the loaded EML, and the server then expects that many
                            // bytes.
                            eMLMailLength = objEmlStream.GetMime().Length;


                            // Setting ObjChilkatEmail makes ReadStreamResponse send the MIME when
                            // the server's continuation prompt arrives, and then raise the success
                            // or failure event.
                            objRequestResponseParam = new ReceiveResponseParams();
                            objRequestResponseParam.ssl = objSslStream;
                            objRequestResponseParam.bAppendDataTofile = false;
                            objRequestResponseParam.ObjChilkatEmail = objEmlStream;

                            // The flag is chosen from Mail.UnRead: an unread mail is appended
                            // without \Seen. The mailbox goes as a quoted string.
                            string strMailbox = "\"" + strDestipath.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "") + "\"";
                            if(((Mail)objGenericMsgItem).UnRead)
                                objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.APPEND + strMailbox + " () {" + eMLMailLength   + "}" + CloudMessage.END_TCP_COMMAND;
                            else
                                objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.APPEND + strMailbox + " (\\Seen) {" + eMLMailLength + "}" + CloudMessage.END_TCP_COMMAND;

                            // The temporary EML path and the destination are handed to the reader.
                            // The destination becomes the FolderPath of the event it raises.
                            objRequestResponseParam.TmpEmlPath = tmpEMLPath;
                            objRequestResponseParam.DestinationFolderPath = strDestipath;

                            // One call covers the whole exchange: the command is written, then
                            // ReadStreamResponse answers the continuation with the message and
                            // waits for the tagged result.
                            WriteToStream(ref objTcpClient, objRequestResponseParam);
                            objRequestResponseParam = null;
                            objEmlStream = null;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", strFunctionName, ex);
            }
            finally
            {

                try
                {
                    // The connection is closed on every path, including failed logins and
                    // exceptions.
                    CloseTCPForEmail(ref objTcpClient);
                    objSslStream = null;
                    objTcpClient = null;
                }
                catch (Exception) { }
                // The decrement and the Set below must run on every exit. Otherwise AddItem
                // callers waiting on Constants.ThreadLimit would never be released.
                Interlocked.Decrement(ref m_ThreadCounter);
                m_ManualResetEvent.Set();
            }

        }

        /// <summary>
        /// Runs TLS and the IMAP login on an already connected client. It returns true only when
        /// the LOGIN reply passes chkForSuccessfulResponse. Without network access it returns false
        /// and sends nothing.
        /// </summary>
        private bool AuthenticateAndLoginforEmail(ref TcpClient p_tcpClient, ref SslStream p_SslStream)
        {
            string strFunctionName = "AuthenticateAndLoginforEmail";
            bool bAuthenticated = false;
            string strLoginResText = null;
            bool bRetuenVal = false;
            ReceiveResponseParams objRequestResponseParam = null;
            try
            {
                // The DNS probe runs first, so a machine without network access fails at once
                // instead of waiting on the socket.
                if (InternetConnectionCheck() == false)
                {
                    m_objLogFile.LogError("IMAPWriter", strFunctionName, Environment.NewLine + Environment.NewLine + "========================NO INTERNET CONNECTION=====================" + Environment.NewLine + Environment.NewLine);
                    return bRetuenVal;
                }

                // The TLS handshake is tried twice. Both calls pass 1 as the attempt count, which
                // is within AuthenticateASClient's limit of 4 but below the count at which it logs
                // its exception.
                bAuthenticated = AuthenticateASClient(ref p_SslStream, 1);
                if (!bAuthenticated)
                {
                    if (AuthenticateASClient(ref p_SslStream, 1))
                    {
                        bAuthenticated = true;
                    }
                }

                if (bAuthenticated)
                {
                    // An empty command makes WriteToStream send nothing and read one reply, which
                    // takes the server greeting off the stream before LOGIN.
                    objRequestResponseParam = new ReceiveResponseParams();
                    objRequestResponseParam.command = "";
                    objRequestResponseParam.ssl = p_SslStream;
                    objRequestResponseParam.bAppendDataTofile = false;
                    WriteToStream(ref p_tcpClient, objRequestResponseParam);
                    objRequestResponseParam = null;
                    // The user id is sent as it is. The password is quoted, with backslashes and
                    // quotes escaped, so pa"s\ is sent as "pa\"s\\". A null password is sent as
                    // "".
                    objRequestResponseParam = new ReceiveResponseParams();
                    objRequestResponseParam.command = CloudMessage.START_TCP_COMMAND + CloudMessage.LOGIN_TCP_COMMAND + m_Userid + " \"" + (m_Password ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" + CloudMessage.END_TCP_COMMAND;
                    objRequestResponseParam.ssl = p_SslStream;
                    objRequestResponseParam.bAppendDataTofile = false;

                    strLoginResText = WriteToStream(ref p_tcpClient, objRequestResponseParam);
                    // The login counts as successful only if the reply text contains one of the
                    // markers that chkForSuccessfulResponse looks for.
                    bRetuenVal = chkForSuccessfulResponse(strLoginResText);

                    if (!bRetuenVal)
                    {
                        m_objLogFile.LogError("IMAPWriter", strFunctionName, "XXXXXXXXXXXXXXXXXXXXXX  Login Failed XXXXXXXXXXXXXXXXXXXXXX");
                    }
                }
                else
                {
                    m_objLogFile.LogError("IMAPWriter", strFunctionName, "XXXXXXXXXXXXXXXXXXXXXX  AuthenticateASClient failed XXXXXXXXXXXXXXXXXXXXXX");
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", "AuthenticateAndLoginforEmail", ex);
                m_objLogFile.LogError("IMAPWriter", "StackTrace :: ", ex.StackTrace);
            }
            return bRetuenVal;
        }

        /// <summary>
        /// check for successful response schould contain ok or success
        /// </summary>
        /// <param name="response"></param>
        private bool chkForSuccessfulResponse(string response)
        {
            // A null or empty reply, which WriteToStream returns after a failed write or read,
            // counts as failure.
            if (!string.IsNullOrEmpty(response))
            {
                // This is a substring test over the whole reply, so any of the three markers
                // anywhere in the text counts as success.
                if (response.Contains("$ OK") || response.Contains("Success") || response.Contains(CloudMessage.AUTHENTICATE))
                    return true;
                else
                    return false;
            }
            else
                return false;
        }


        /// <summary>
        /// This function is used to communicate with server/request and read response from the server(EmailMethod)
        /// </summary>
        /// <param name="p_tcpClient"></param>
        /// <param name="p_responseParams"></param>
        /// <returns></returns>
        private string WriteToStream(ref TcpClient p_tcpClient, ReceiveResponseParams p_responseParams)
        {
            // Writes one command to the stream as ASCII, then reads the reply through
            // ReadStreamResponse. It returns the reply text kept in
            // p_responseParams.DownloadingString, which is null when nothing was stored.
            string strFunctionName = "[ WriteToStream ]";
            byte[] messsage;
            try
            {
                // An empty command skips the write. Callers use this to read a reply that the
                // server sends without being asked, such as the greeting.
                if (p_responseParams.command != "")
                {
                    if (p_tcpClient.Connected && p_responseParams.ssl.CanWrite)
                    {
                        messsage = Encoding.ASCII.GetBytes(p_responseParams.command);
                        if (p_responseParams.ssl.CanWrite)
                        {
                            p_responseParams.ssl.Write(messsage, 0, messsage.Length);
                        }
                    }
                    else
                    {
                        // A lost connection or an unwritable stream leaves p_responseParams.result
                        // false and returns null, which callers read as failure.
                        InternetConnectionCheck();
                        p_responseParams.result = false;
                        return null;
                    }
                }
                // The flush runs even when nothing was written.
                p_responseParams.ssl.Flush();

                // When no command was sent, chkforOK_MSG is false, so ReadStreamResponse stops
                // after its first read and does not wait for a tagged OK.
                if (p_responseParams.command != "")
                    p_responseParams.chkforOK_MSG = true;
                else
                    p_responseParams.chkforOK_MSG = false;

                bool bReadmore = false;

                // The reader's p_ReadMore result is not used here.
                ReadStreamResponse(ref p_tcpClient, p_responseParams, out bReadmore);
            }
            catch (Exception ex)
            {
                p_responseParams.result = false;
                m_objLogFile.LogError("IMAPWriter", strFunctionName, ex);
            }
            messsage = null;
            // On an exception the stored text from any earlier step is still returned. Otherwise
            // it is the reply text, or null if the reader returned early.
            return p_responseParams.DownloadingString;
        }

        /// <summary>
        /// Function to Read response back from Stream . It ses SslStream to read and write
        /// </summary>
        /// <param name="p_tcpClient"></param>
        /// <param name="p_param"></param>
        /// <param name="p_ReadMore"></param>
        private void ReadStreamResponse(ref TcpClient p_tcpClient, ReceiveResponseParams p_param, out bool p_ReadMore)
        {
            // Reads reply chunks until the tagged OK, an error reply, a zero-byte read or the end
            // of the stream. When the server asks for the literal, it sends the pending message.
            // Each chunk is compared on its own, not joined to the previous one.
            string strFunctionName = "[ ReadStreamResponse ] ";
            byte[] readBuffer;
            string replyString = null;
            Int32 bytesRead = -1;
            int BufferSize = 0;
            p_ReadMore = false;

            StringBuilder objReplyString = new StringBuilder();
            ItemInfo objExportItemInfo = null;
            try
            {
                // Each Read may return at most about 1 MB. A reply split across reads is tested
                // chunk by chunk.
                BufferSize = 1024000;// for Large Emails
                readBuffer = new Byte[BufferSize];

                // An APPEND, the only command that sets ObjChilkatEmail, ends in success when the
                // server's tagged OK is read below, and in failure on any other end of this read.
                if (p_param.ObjChilkatEmail != null)
                {
                    // Prepared before reading. The finally block raises OnExportFailure with this
                    // object unless the OK branch has sent it through OnExportSuccess and cleared
                    // it.
                    objExportItemInfo = new ItemInfo();
                    objExportItemInfo.Type = ItemType.EMAIL;

                    // Google paths were changed to '/' for the APPEND, so they are changed back to
                    // backslashes for the event.
                    if (CloudServer == Constants.CloudPlatform.Google)
                    {
                        p_param.DestinationFolderPath = p_param.DestinationFolderPath.Replace('/', '\\');
                    }
                    objExportItemInfo.FolderPath = p_param.DestinationFolderPath;
                    objExportItemInfo.Subject = ((Email)(p_param.ObjChilkatEmail)).Subject;
                }

                // This is a blocking read, bounded only by the stream's ReadTimeout. A timeout
                // surfaces as an IOException, which is logged, and the append then counts as
                // failed.
                while (p_param.ssl.CanRead)
                {
                    replyString = string.Empty;
                    if (p_param.ssl.CanRead)
                    {
                        // A failed DNS probe returns at once. The finally block still raises the
                        // failure event, and DownloadingString is left as it was.
                        if (InternetConnectionCheck() == false)
                        {
                            return;
                        }
                        bytesRead = p_param.ssl.Read(readBuffer, 0, BufferSize);
                    }
                    // For a read without a command, such as the greeting, one read is enough. The
                    // text is not stored, so DownloadingString stays unset.
                    if (!p_param.chkforOK_MSG)
                    {
                        break;
                    }

                    if (bytesRead > 0)
                    {
                        // Replies are decoded as ASCII and gathered in objReplyString. The checks
                        // below test only the current chunk.
                        replyString = Encoding.ASCII.GetString(readBuffer, 0, bytesRead);
                        objReplyString.Append(replyString);
                        // The continuation prompt must arrive as a chunk of its own, compared
                        // case-insensitively, for the message to be sent.
                        if (replyString.ToLower().Equals(CloudMessage.GO_AHED.ToLower()) || replyString.ToLower().Equals(CloudMessage.READY_FOR_LITERALS.ToLower()))
                        {
                            // Only an APPEND sets ObjChilkatEmail. A continuation prompt after any
                            // other command would reach this cast with no email.
                            string strMime = ((Email)p_param.ObjChilkatEmail).GetMime();

                            // The Chilkat X-Mailer header line is taken out of the MIME before it
                            // is sent.
                            if (strMime.Contains("X-Mailer: Chilkat Software Inc (http://www.chilkatsoft.com)\r\n"))
                            {
                                strMime = strMime.Replace("X-Mailer: Chilkat Software Inc (http://www.chilkatsoft.com)\r\n", string.Empty);
                            }
                            // A newline follows the message and ends the APPEND command line after
                            // the literal. The loop then continues, to read the tagged result.
                            byte[] messsage = System.Text.Encoding.ASCII.GetBytes(strMime + Environment.NewLine);

                            if (p_param.ssl.CanWrite)
                            {
                                p_param.ssl.Write(messsage, 0, messsage.Length);
                                p_param.ssl.Flush();
                                continue;
                            }
                        }
                        // A chunk containing CloudMessage.OK is treated as the command's success.
                        // For an APPEND, that raises OnExportSuccess once.
                        if (!replyString.Contains(CloudMessage.OK)) // Read replyString
                        {
                            // Error replies end the read and mark result false. The chunk is
                            // lower-cased before it is compared with CloudMessage.NO.
                            if (replyString.Contains(CloudMessage.BAD_COMMAND) || replyString.Contains(CloudMessage.BAD) || replyString.ToLower().Contains(CloudMessage.NO))
                            {
                                m_objLogFile.LogError("IMAPWriter", "GetDownloadedStringEmail() :: replyString ::  ", replyString);
                                p_param.result = false;
                                break;
                            }
                            else if (replyString.Contains(@"BYE [OVERQUOTA] Account exceeded command or bandwidth limits"))
                            {
                                m_objLogFile.LogError("IMAPWriter", "GetDownloadedStringEmail() :: replyString ::  ", replyString);
                                p_param.isMailProper = false;
                                break;
                            }
                            else if (replyString.Contains(@"* BYE System Error") || (replyString.Contains(@"NO System Error (Failure)")))
                            {
                                m_objLogFile.LogError("IMAPWriter", "GetDownloadedStringEmail() :: replyString ::", replyString);
                                p_param.isForceFullyCloseConnection = true;
                                p_param.isMailProper = false;
                                break;
                            }
                        }
                        else
                        {
                            if (objExportItemInfo != null)
                                RaiseOnExportSuccess(objExportItemInfo);
                            objExportItemInfo = null;
                            break;
                        }
                    }
                    else
                    {
                        // Reading zero bytes from a connected client means the peer closed the
                        // stream, so the mail is marked not proper and the read stops.
                        if (p_tcpClient.Connected && bytesRead == 0)
                        {
                            m_objLogFile.LogError("IMAPWriter", strFunctionName + "[Mail Skip because of zero bytes read::] ", "");
                            p_param.isMailProper = false;
                            break;
                        }
                        else
                            break;
                    }
                    //Clear the buffer
                    Array.Clear(readBuffer, 0, readBuffer.Length);
                }
                // Every caller shown sets bAppendDataTofile to false, so their replies always go
                // to DownloadingString in the else branch.
                if (p_param.bAppendDataTofile == true && p_param.isMailProper == true && p_param.result == true)
                {
                    //Remove  object strinBuilder

                    if (objReplyString.ToString().Contains(CloudMessage.OK_COMPLETED))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.OK_COMPLETED), CloudMessage.OK_COMPLETED.Length);

                    if (objReplyString.ToString().Contains(CloudMessage.SUCCESS_Open_Braket))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.SUCCESS_Open_Braket), CloudMessage.SUCCESS_Open_Braket.Length);
                    else if (objReplyString.ToString().Contains(CloudMessage.SUCCESS_Open_Braket_NewLine))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.SUCCESS_Open_Braket_NewLine), CloudMessage.SUCCESS_Open_Braket_NewLine.Length);
                    else if (objReplyString.ToString().Contains(CloudMessage.YAHOO_FETCH_SUCCESS_RESPONSE))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.YAHOO_FETCH_SUCCESS_RESPONSE), CloudMessage.YAHOO_FETCH_SUCCESS_RESPONSE.Length);

                    if (objReplyString.ToString().Contains(CloudMessage.THROTTLE))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.THROTTLE), CloudMessage.THROTTLE.Length);

                    if (objReplyString.ToString().Contains(CloudMessage.OK_FETCH_COMPLETED))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.OK_FETCH_COMPLETED), CloudMessage.OK_FETCH_COMPLETED.Length);
                    if (objReplyString.ToString().Contains(CloudMessage.RACKSPACE_FETCH_COMPLETED))
                        objReplyString.Remove(objReplyString.ToString().LastIndexOf(CloudMessage.RACKSPACE_FETCH_COMPLETED), CloudMessage.RACKSPACE_FETCH_COMPLETED.Length);
                }
                else
                {
                    // Only the text gathered across all reads is stored. Callers then search it
                    // for OK or the create-response markers.
                    p_param.DownloadingString = objReplyString.ToString();
                }
            }
            catch (IOException iox)
            {
                m_objLogFile.LogError("IMAPWriter", strFunctionName + "__IOException", iox);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", strFunctionName, ex);
                readBuffer = null;
                p_param.result = false;
                p_ReadMore = false;
                // A non-IO exception also marks the parameters for a retry. The IOException case
                // above only logs.
                p_param.RetryDownloading = true;
            }
            finally
            {
                // Any APPEND that did not reach the OK branch, whatever the reason, is reported
                // once as a failure.
                if (objExportItemInfo != null)
                    RaiseOnExportFailure(objExportItemInfo);
                objReplyString = null;
                readBuffer = null;
                replyString = null;
            }
        }

        /// <summary>
        /// Authenticate SSL as Client
        /// </summary>
        /// <param name="sslStream"></param>
        /// <param name="AttemptToAuthenticateCnt"></param>
        /// <returns>boolean </returns>
        private bool AuthenticateASClient(ref SslStream sslStream, int AttemptToAuthenticateCnt)
        {
            // Runs the TLS client handshake on the stream for m_IMAPServerName, the name the
            // server certificate is checked against. It returns true only if the handshake did not
            // throw.
            bool bAuthenticatedAsClient = false;
            try
            {
                // An attempt count above 4 skips the handshake and returns false.
                if (AttemptToAuthenticateCnt <= 4)
                {
                    // A successful handshake leaves the stream encrypted. A second call after
                    // success would throw, and the caller only retries after a failure.
                    sslStream.AuthenticateAsClient(m_IMAPServerName);
                    bAuthenticatedAsClient = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged only when the count is 4 or more. The callers shown pass
                // 1, so for them it is swallowed.
                if (AttemptToAuthenticateCnt >= 4)
                    m_objLogFile.LogError("IMAPWriter", " AuthenticateASClient ", ex);
            }
            m_objLogFile.LogInformation("IMAPWriter  --AuthenticateASClient-- out AuthenticateASClient method.");
            return bAuthenticatedAsClient;
        }

        /// <summary>
        /// Creates TCP 
        /// </summary>
        private bool CreateTCPForEmails(ref TcpClient p_tcpClient)
        {
            // Replaces p_tcpClient with a new client connected to m_IMAPServerName on
            // Constants.PortNumber. Connect errors are logged and give false instead of being
            // thrown.
            string strFunctionName = "[ CreateTCPForEmils ] ";
            bool bReturnVal = false;
            try
            {
                // Without network access, the method waits and calls itself again. Each level of
                // that recursion can run its own loop, and all of them share m_counter.
                if (InternetConnectionCheck() == false)
                {
                    m_objLogFile.LogError("IMAPWriter", strFunctionName, Environment.NewLine + Environment.NewLine + "========================NO INTERNET CONNECTION=====================" + Environment.NewLine + Environment.NewLine);
                    // m_counter is shared and is not reset, so across the writer's life at most 20
                    // waits happen in total. After that, an outage returns false at once.
                    while (m_counter < 20)
                    {
                        // 100000 ms is 100 seconds of blocking for each retry, on whichever thread
                        // called this.
                        Thread.Sleep(100000);
                        if (CreateTCPForEmails(ref p_tcpClient))
                        {
                            break;
                        }
                        else
                            m_counter++;
                    }
                }
                else
                {
                    // Any previous client in the reference is closed first. This is why the
                    // constructor's fallback can reuse m_TCPClient.
                    CloseTCPForEmail(ref p_tcpClient);

                    // The TcpClient constructor resolves the host and connects at once. A refused
                    // or failed connect throws into the catch, and false is returned.
                    p_tcpClient = new TcpClient(m_IMAPServerName, Constants.PortNumber);
                    // A receive timeout on the socket. The SslStream read timeout set by the
                    // caller applies separately.
                    p_tcpClient.ReceiveTimeout = Constants.TCPClientReceiveTimeOut;
                    bReturnVal = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", strFunctionName, ex);
                InternetConnectionCheck();
            }
            return bReturnVal;
        }

        /// <summary>
        /// Closes TcpConnection
        /// </summary>
        /// <param name="p_tcpClient"></param>
        private void CloseTCPForEmail(ref TcpClient p_tcpClient)
        {
            // Closes the socket, its stream and the client. The reference is set to null only when
            // it was connected or when closing threw.
            string strFunctionName = "CloseTCPForEmail()::";
            try
            {
                // A client that is not connected only has its socket closed, and the reference
                // keeps pointing at it.
                if (p_tcpClient != null && !p_tcpClient.Connected)
                {
                    p_tcpClient.Client.Close();
                }

                // A connected client gets a graceful shutdown through Disconnect(false) before its
                // socket, stream and client are closed.
                if (p_tcpClient != null && p_tcpClient.Connected)
                {
                    p_tcpClient.Client.Disconnect(false);
                    p_tcpClient.Client.Close();
                    p_tcpClient.GetStream().Close();
                    p_tcpClient.Close();
                    p_tcpClient = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("IMAPWriter", strFunctionName, ex);
                p_tcpClient = null;
            }
        }
        #endregion

        #region AppendEmail

        /// <summary>
        /// This is core function to parse email and save it on Destination Folder
        /// </summary>
        /// <param name="objThradData"></param>

        internal bool StartExecution(object objThradData)
        {
            // The Chilkat-mode path: turns the mail into an EML file, appends it through the
            // shared session, and returns whether the append succeeded.
            string strFunctionName = "StartExecution";
            string tmpEMLPath = null; string strDestipath = null; bool bReturnVal = false;
            try
            {
                strDestipath = ((ThreadData)objThradData).Path;
                strDestipath = strDestipath.Trim('\\');
                bool unReadFlag = false;
                // When the mail already has its own EML file, tmpEMLPath is that file, so the
                // finally block below deletes it as well.
                GetEMLPath(((ThreadData)objThradData).objGenericMsgItem, ref tmpEMLPath, ref unReadFlag);
                bReturnVal = SaveEmlToFolder(tmpEMLPath, strDestipath, unReadFlag, ((ThreadData)objThradData).objGenericMsgItem);
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
            }
            finally
            {
                // The file may already have been deleted by SaveEmlToFolder. The File.Exists check
                // and the empty catch make this second attempt harmless.
                try
                {
                    if (File.Exists(tmpEMLPath))
                        File.Delete(tmpEMLPath);
                }
                catch (Exception) { }
            }
            return bReturnVal;
        }

        /// <summary>
        /// Gives the email a unique message id and converts the destination path to forward slashes.
        /// </summary>
        /// <param name="objEml"></param>
        /// <param name="p_Destipath"></param>
        private void changeMessageIdAndDestPath(ref Email objEml,ref string p_Destipath)
        {
            // Used only for Google and Yahoo. The changes are made on the caller's email and path
            // through ref, and exceptions are only logged.
            string strFunctionName = "changeMessageIdAndDestPath";
            try
            {
                // Each backslash becomes '/', so A\B becomes A/B.
                if (p_Destipath.Contains(@"\"))
                {
                    p_Destipath = p_Destipath.Replace(@"\", @"/");
                }
                // A single pass turns each "//" into "/", so A//B becomes A/B.
                if (p_Destipath.Contains(@"//"))
                {
                    p_Destipath = p_Destipath.Replace(@"//", @"/");
                }
                // The Message-ID header is given a new GUID value, so each appended copy carries
                // its own id.
                objEml.AddHeaderField("Message-ID", Guid.NewGuid().ToString());
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
            }
        }

        /// <summary>
        /// Turns directory-style addresses such as CN=Sales Desk/O=Unit into the bare name, Sales
        /// Desk, in From, To, Cc, Bcc and Reply-To. p_Destipath is not read.
        /// </summary>
        private void ChangeCNValues(ref Email objEml,string p_Destipath)
        {
            string strFunctionName = "ChangeCNValues";
            try
            {
                if (objEml != null)
                {
                    // From and Reply-To are changed only when the value starts with "CN=".
                    // Everything up to the first '=' is dropped, and so is the part from "/O=" on.
                    if (!string.IsNullOrEmpty(objEml.From))
                    {
                        if (objEml.From.StartsWith("CN="))
                        {
                            // The text after the first '=' is kept, so CN=Sales Desk/O=Unit
                            // becomes Sales Desk/O=Unit. The next step cuts it at "/O=".
                            objEml.From = objEml.From.Substring(objEml.From.IndexOf("=") + 1);
                            if (objEml.From.Contains("/O="))
                            {
                                objEml.From = objEml.From.Substring(0, objEml.From.IndexOf("/O="));
                            }
                        }
                    }


                    // To, Cc and Bcc are rewritten when "CN=" appears anywhere in them. Each
                    // comma-separated part is then cleaned on its own.
                    String strTo = objEml.GetHeaderField("To");
                    if (!string.IsNullOrEmpty(strTo))
                    {
                        if (strTo.Contains("CN="))
                        {
                            // Splitting on commas means a display name that contains a comma is
                            // treated as two addresses.
                            string[] strAddr = strTo.Split(',');
                            strTo = null;
                            foreach (string str in strAddr)
                            {

                                // A part with no '=' gives IndexOf -1, and -1 + 1 = 0, so the
                                // whole part is kept. The text after "CN=" is kept the same way.
                                string strNew = str.Substring(str.IndexOf("=") + 1);
                                if (strNew.Contains("/O="))
                                {
                                    strNew = strNew.Substring(0, strNew.IndexOf("/O="));
                                }
                                // The parts are joined again with commas, so CN=A/O=X,CN=B/O=X
                                // becomes A,B.
                                strTo = (strTo == null ? "" : strTo + ",") + strNew;
                            }

                            objEml.AddHeaderField("To", strTo);
                        }
                    }

                    // Cc and Bcc reuse strTo as their buffer, and it is set back to null before
                    // each list is built.
                    String strCc = objEml.GetHeaderField("Cc");
                    if (!string.IsNullOrEmpty(strCc))
                    {
                        if (strCc.Contains("CN="))
                        {
                            string[] strAddr = strCc.Split(',');
                            strTo = null;
                            foreach (string str in strAddr)
                            {

                                string strNew = str.Substring(str.IndexOf("=") + 1);
                                if (strNew.Contains("/O="))
                                {
                                    strNew = strNew.Substring(0, strNew.IndexOf("/O="));
                                }
                                strTo = (strTo == null ? "" : strTo + ",") + strNew;
                            }

                            objEml.AddHeaderField("Cc", strTo);
                        }
                    }


                    String strBcc = objEml.GetHeaderField("Bcc");
                    if (!string.IsNullOrEmpty(strBcc))
                    {
                        if (strBcc.Contains("CN="))
                        {
                            string[] strAddr = strBcc.Split(',');
                            strTo = null;
                            foreach (string str in strAddr)
                            {

                                string strNew = str.Substring(str.IndexOf("=") + 1);
                                if (strNew.Contains("/O="))
                                {
                                    strNew = strNew.Substring(0, strNew.IndexOf("/O="));
                                }
                                strTo = (strTo == null ? "" : strTo + ",") + strNew;
                            }

                            objEml.AddHeaderField("Bcc", strTo);
                        }
                    }


                    // Reply-To gets the same prefix-only rule as From.
                    if (!string.IsNullOrEmpty(objEml.ReplyTo))
                        if (objEml.ReplyTo.StartsWith("CN="))
                        {
                            objEml.ReplyTo = objEml.ReplyTo.Substring(objEml.ReplyTo.IndexOf("=") + 1);
                            if (objEml.ReplyTo.Contains("/O="))
                            {
                                objEml.ReplyTo = objEml.ReplyTo.Substring(0, objEml.ReplyTo.IndexOf("/O="));
                            }
                        }


                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
            }

        }


        /// <summary>
        /// Loads eml from local path and save to IMAP destination path.
        /// </summary>
        /// <param name="p_TmpEmlPath"></param>
        /// <param name="p_Destipath"></param>
        /// <param name="p_IsUnRead"></param>
        /// <param name="objGenericMsgItem"></param>
        /// <returns></returns>
        private bool SaveEmlToFolder(string p_TmpEmlPath, string p_Destipath, bool p_IsUnRead, GenericMessageItem objGenericMsgItem)
        {
            // Appends one EML file through the shared Chilkat session and raises the success or
            // failure event. After a dropped connection it logs in again and calls itself, limited
            // by m_RetryCount.
            string strFunctionName = "SaveEmlToFolder";
            Email objEml = null;
            bool bReturnVal = false;
            bool bRetryAuth = false;
            try
            {

                // The file is loaded so that its addresses, Message-ID and date can be adjusted or
                // read before the append.
                objEml = new Email();
                objEml.LoadEml(p_TmpEmlPath);

                //Chnage CN values
                ChangeCNValues(ref objEml, p_Destipath);

                // Only Google and Yahoo get a new Message-ID and a '/'-separated destination.
                if (CloudServer == Constants.CloudPlatform.Google || CloudServer == Constants.CloudPlatform.Yahoo)
                {
                    changeMessageIdAndDestPath(ref objEml, ref p_Destipath);
                }


                // The mail's own id goes into ExportedEntryID, so listeners can match the event to
                // the source item. The cast requires the item to be a Mail.
                ItemInfo objExportItemInfo = new ItemInfo();
                objExportItemInfo.Type = ItemType.EMAIL;
                objExportItemInfo.FolderPath = p_Destipath; objExportItemInfo.Subject = objEml.Subject;
                objExportItemInfo.ExportedEntryID = ((Mail)objGenericMsgItem).m_objMailID.m_strMailID;

                // AppendSeen follows the unread flag, so an unread mail is appended without \Seen.
                m_ObjIMAPClient.AppendSeen = !p_IsUnRead;
                // Busy stops the keep-alive NOOP for the length of the append.
                m_IsBusy = true;
				 // The email's own date is passed as the append date, so the message keeps its
				 // original date on the server.
				 if (m_ObjIMAPClient.AppendMimeWithDate(p_Destipath, objEml.GetMime(), objEml.EmailDate))
                {
                    m_RetryCount = 0;

                    RaiseOnExportSuccess(objExportItemInfo);
                    bReturnVal = true;
                    m_IsBusy = false;
                }
                else
                {
                    // Only these two Chilkat socket errors lead to a re-login and a retry. Every
                    // other failure raises OnExportFailure at once.
                    if ((m_ObjIMAPClient.LastErrorText.Contains("SocketError: WSAECONNABORTED") || m_ObjIMAPClient.LastErrorText.Contains("No socket exists for sending")) && m_RetryCount < 3)
                    {

                        // A new session replaces m_ObjIMAPClient and logs out of the old one. A
                        // connect failure here throws into the catch below, where it is only
                        // logged.
                        ValidateUserusingChilkat(ref bRetryAuth);
                        m_RetryCount++;
                        if (!SaveEmlToFolder(p_TmpEmlPath, p_Destipath, p_IsUnRead, objGenericMsgItem))
                        {
                            if (m_RetryCount == 2)
                             RaiseOnExportFailure(objExportItemInfo);
                        }
                    }
                    else
                    {
                        RaiseOnExportFailure(objExportItemInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
            }
            finally
            {
                // The temporary EML file is deleted on every exit, whether or not the append
                // worked. A recursive retry loads the file before its own finally deletes it.
                try
                {
                    if (File.Exists(p_TmpEmlPath))
                    {
                        File.Delete(p_TmpEmlPath);                        
                    }
                }
                catch (Exception ex)
                { 
                    MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.Message);
                    MessageConst.m_ExceptionLogger.LogError("IMAPWriter", strFunctionName, ex.StackTrace);
                }
            }
            return bReturnVal;
        }

        /// <summary>
        /// Opens and logs in a separate Chilkat session that is not stored in m_ObjIMAPClient. It
        /// returns the client whether or not login worked, and only ever sets p_Status to true, so
        /// callers must start it at false.
        /// </summary>
        private Chilkat.Imap AuthenticateUserforEmail(ref bool p_Status)
        {
            Chilkat.Imap objImapClient = new Chilkat.Imap();
            try
            {
                //Use chilkat
                objImapClient.Ssl = true;
                objImapClient.PeekMode = true;
                objImapClient.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
                // No port is set on this client, unlike in ValidateUserusingChilkat, so the
                // connect uses Chilkat's default IMAP port.
                if (objImapClient.Connect(m_IMAPServerName))
                {
                    if (objImapClient.Login(m_Userid, m_Password))
                    {
                        p_Status = true;
                    }
                    else
                        MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "AuthenticateUserforEmail", "XXXXXXXXXXXXXXXXXXXXXX UNABLE TO LOGIN :: " + m_Userid + "XXXXXXXXXXXXXXXXXXX");

                }
                else
                {
                    MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "AuthenticateUserforEmail", "XXXXXXXXXXXXXXXXXXXXXX UNABLE TO CONNECT ::" + m_Userid + "XXXXXXXXXXXXXXXXXXX");
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "AuthenticateUserforEmail", ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "AuthenticateUserforEmail", ex.StackTrace);
            }
            // On a failed connect or login, the returned client is connected but not logged in, or
            // not connected at all.
            return objImapClient;
        }

        /// <summary>
        /// This function is used to get the EML file of Mail
        /// </summary>
        /// <param name="genericMessageItem"></param>
        /// <param name="p_tmpEMLPath"></param>
        /// <param name="p_Unread"></param>
        private void GetEMLPath(GenericMessageItem genericMessageItem, ref string p_tmpEMLPath, ref bool p_Unread)
        {
            // Gives an EML file for the mail: the mail's own file if it exists on disk, or a new
            // temporary file converted into m_TmpFolderPath. The unread flag comes from the Mail.
            Mail objMail = null;
            try
            {
                objMail = (Mail)genericMessageItem;


                // The item must be a Mail. Any other type makes the cast throw, which is logged,
                // and both ref outputs keep their incoming values.
                p_Unread = objMail.UnRead;



                // An existing EML file is used in place, so callers that delete the temporary file
                // also delete this one.
                if (!string.IsNullOrEmpty(objMail.m_strEMLFilePath) && System.IO.File.Exists(objMail.m_strEMLFilePath))
                {
                    p_tmpEMLPath = objMail.m_strEMLFilePath;
                }
                else
                {
                    // A GUID file name keeps files from parallel workers in the same folder apart.
                    p_tmpEMLPath = m_TmpFolderPath + "\\" + System.Guid.NewGuid() + ".eml";


                    MailManipulator objMailManipulator = new MailManipulator();
                    // MailManipulator writes the EML file at p_tmpEMLPath and reports whether that
                    // worked.
                    if (objMailManipulator.convertEmailItemToEml(ref objMail, p_tmpEMLPath, m_TmpFolderPath))
                    {
                        
                    }
                    else
                    {

                            // An empty path is how failure is reported. AppendEmail sends nothing
                            // for it.
                            p_tmpEMLPath = "";
                       
                    }
                }
            }
            catch (Exception ex)
            {
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "GetEML", ex.Message);
                MessageConst.m_ExceptionLogger.LogError("IMAPWriter", "GetEML", ex.StackTrace);
            }
            finally
            {
                genericMessageItem = null;
                objMail = null;
            }
        }
        #endregion

        /// <summary>
        /// Keep-alive for the Chilkat session. It sends NOOP every 30 seconds unless an append is
        /// running, and ignores every error so that the loop keeps going.
        /// </summary>
        private void ExecuteNoopCommand()
        {
            try
            {
                // The loop ends only when Release sets m_ObjIMAPClient to null. Because of the
                // sleep, that can take up to 30 seconds to be noticed.
                while (m_ObjIMAPClient != null)
                {
                    try
                    {

                       // An append in progress is skipped, not waited for, so this round has no
                       // NOOP.
                       if (!m_IsBusy)
                        {
                            m_ObjIMAPClient.Noop();
                        }
                    }
                    catch (Exception) { }
                    // 30000 ms is 30 seconds between checks.
                    Thread.Sleep(30000);
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region IWriter Members

        /// <summary>
        /// Whether to continue with the export if the disk is full, from the clent
        /// </summary>
        public bool DiskFullContinue
        {
            // Always false, so the export never continues after a full disk. Values that are set
            // are ignored.
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Not supported by this writer.
        /// </summary>
        /// <returns></returns>
        public Guid GetWriterID()
        {
            // This writer has no id, so it always returns Guid.Empty.
            return Guid.Empty;
        }

        /// <summary>
        /// Not supported by this writer.
        /// </summary>
        public void RaiseOnExportDriveFull()
        {
        }

        /// <summary>
        /// Invokes the on export failure event
        /// </summary>
        /// <param name="p_Info"></param>
        public void RaiseOnExportFailure(ItemInfo p_Info)
        {
            // Listeners run on whichever thread raised the event, which can be an AppendEmail
            // worker thread.
            if (OnExportFailure != null)
                OnExportFailure(p_Info);
        }

        /// <summary>
        /// Invokes the on export success event
        /// </summary>
        /// <param name="p_Info"></param>
        public void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_Info);
        }

        /// <summary>
        /// Not supported by this writer.
        /// </summary>
        /// <param name="p_objEptFileInfo"></param>
        public void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
        }

        /// <summary>
        /// Releases objects created by this instance
        /// </summary>
        public void Release()
        {
            // Closes the raw session, then logs out of Chilkat. Errors are swallowed in each step,
            // so one failed step does not stop the next.
            try
            {
                if (m_SslStream != null)
                    m_SslStream.Close();
                if (m_TCPClient != null)
                    m_TCPClient.Close();
            }
            catch (Exception)
            { }
            finally
            {
                try
                {
                    // Setting the client to null also ends the keep-alive loop in
                    // ExecuteNoopCommand. If Logout throws first, the catch skips the assignment,
                    // and the loop keeps running.
                    m_ObjIMAPClient.Logout();
                    m_ObjIMAPClient = null;
                }
                catch (Exception)
                { }
            }
        }




        #endregion

    }


}
