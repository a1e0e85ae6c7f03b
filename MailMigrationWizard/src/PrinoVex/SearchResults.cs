using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace PrinoVex
{
    /// <summary>
    /// The files a search found on one host.
    /// </summary>
    public class HostSearchResult
    {
        public string Hostname;
        public ArrayList fileList;
    }

    public class FileDetails
    {
        public string Filename;
        public string FilePath;
        public long Filesize;

        public FileDetails(string p_strFileName, string p_strFilePath, long p_iFileSize)
        {
            Filename = p_strFileName;
            FilePath = p_strFilePath;
            Filesize = p_iFileSize;
        }
    }

    /// <summary>
    /// A file found on a network host, by its UNC path.
    /// </summary>
    public class UNCFileDetails
    {
        public string ModifiedFilePath;
    }

    /// <summary>
    /// Runs the calling thread as the given Windows account (LogonUser). A refused logon
    /// throws with the system's reason; where there is no Windows logon the call itself throws.
    /// </summary>
    public class Impersonator
    {
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string p_strUser, string p_strDomain, string p_strPassword, int p_iLogonType, int p_iProvider, out IntPtr p_objToken);

        public Impersonator(string p_strUser, string p_strDomain, string p_strPassword)
        {
            const int LOGON32_LOGON_NEW_CREDENTIALS = 9, LOGON32_PROVIDER_WINNT50 = 3;
            IntPtr l_objToken;
            if (!LogonUser(p_strUser, p_strDomain, p_strPassword, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out l_objToken))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            new System.Security.Principal.WindowsIdentity(l_objToken).Impersonate();
        }
    }
}
