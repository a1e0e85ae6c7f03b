/*
 * Bundles one response read: the command, the SSL stream, the download paths, and outcome flags
 * that start as success with no retry.
 */
using System.Net.Security;

namespace IMAPWriter
{
    class ReceiveResponseParams 
    {
        public string command;
        public SslStream ssl;
        public bool bAppendDataTofile;
        public string TmpEmlPath;
        public string DownloadingString;
        public bool chkforOK_MSG;
        public bool result = true;
        public bool isMailProper = true;
        public bool RetryDownloading = false;
        public string DestinationFolderPath = null;
        public bool isForceFullyCloseConnection = false;
        public object ObjChilkatEmail = null;
    }
}
