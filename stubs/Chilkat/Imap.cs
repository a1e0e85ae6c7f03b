// Stand-in for Chilkat.Imap (the commercial Chilkat library is not served): the members the project
// calls, handing the IMAP work on to MailKit. One lock keeps the keep-alive thread and the uploads apart.
// UnlockComponent accepts no code.
using System;
using System.IO;
using System.Net.Sockets;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;

namespace Chilkat
{
    public class Imap
    {
        private readonly object m_objLock = new object();
        private ImapClient m_objClient = new ImapClient();

        public bool Ssl { get; set; }
        public bool PeekMode { get; set; }
        public int Port { get; set; } = 143;
        public bool AppendSeen { get; set; }
        public string LastErrorText { get; private set; } = string.Empty;

        public void ClearSessionLog()
        {
        }

        public bool UnlockComponent(string p_strUnlockCode)
        {
            return false;
        }

        public bool Connect(string p_strHost)
        {
            return Run(() => m_objClient.Connect(p_strHost, Port, Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None));
        }

        public bool Login(string p_strUser, string p_strPassword)
        {
            return Run(() => m_objClient.Authenticate(p_strUser, p_strPassword));
        }

        /// <summary>Creates the mailbox at the '/' separated path; false when it exists already.</summary>
        public bool CreateMailbox(string p_strPath)
        {
            return Run(() =>
            {
                string l_strSeparator = m_objClient.PersonalNamespaces[0].DirectorySeparator.ToString();
                int l_iLast = p_strPath.LastIndexOf(l_strSeparator, StringComparison.Ordinal);
                IMailFolder l_objParent = l_iLast < 0 ? m_objClient.GetFolder(m_objClient.PersonalNamespaces[0])
                                                      : m_objClient.GetFolder(p_strPath.Substring(0, l_iLast));
                l_objParent.Create(p_strPath.Substring(l_iLast + 1), true);
            });
        }

        /// <summary>Selects the mailbox; false when it does not exist.</summary>
        public bool SelectMailbox(string p_strPath)
        {
            return Run(() => m_objClient.GetFolder(p_strPath).Open(FolderAccess.ReadWrite));
        }

        /// <summary>Stores the message in the mailbox with the given internal date, seen if AppendSeen.</summary>
        public bool AppendMimeWithDate(string p_strMailbox, string p_strMime, DateTime p_dtInternalDate)
        {
            return Run(() =>
            {
                using (MemoryStream l_objStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(p_strMime)))
                {
                    m_objClient.GetFolder(p_strMailbox).Append(MimeMessage.Load(l_objStream),
                        AppendSeen ? MessageFlags.Seen : MessageFlags.None, new DateTimeOffset(p_dtInternalDate));
                }
            });
        }

        public bool Noop()
        {
            return Run(() => m_objClient.NoOp());
        }

        public bool Logout()
        {
            return Run(() => m_objClient.Disconnect(true));
        }

        // Runs one command; a failure leaves its reason in LastErrorText, worded as Chilkat words a lost
        // connection so that callers can tell it from a refusal.
        private bool Run(Action p_objCommand)
        {
            lock (m_objLock)
            {
                try
                {
                    p_objCommand();
                    LastErrorText = string.Empty;
                    return true;
                }
                catch (Exception ex)
                {
                    bool l_bLost = ex is IOException || ex is SocketException || ex is ServiceNotConnectedException;
                    LastErrorText = (l_bLost ? "No socket exists for sending: " : string.Empty) + ex.Message;
                    return false;
                }
            }
        }
    }
}
