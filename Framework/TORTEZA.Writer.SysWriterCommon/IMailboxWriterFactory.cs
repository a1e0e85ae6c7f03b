namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// The class a writer plug-in names as its factory; WriterManager creates it and calls CreateInstance.
    /// </summary>
    public abstract class IMailboxWriterFactory
    {
        public abstract TORTEZA.Writer.IMailboxWriter.IMailboxWriter CreateInstance(CreateMailboxWriterParams p_objCreateParam);
    }

    public class Credentials
    {
        public string UserName;
        public string Password;

        public Credentials(string p_strUserName, string p_strPassword)
        {
            UserName = p_strUserName;
            Password = p_strPassword;
        }
    }

    public class GenericUserInfo
    {
    }

    /// <summary>
    /// What a mailbox writer needs to sign in: an IMAP server with its account, or a Google account.
    /// </summary>
    public class CreateMailboxWriterParams
    {
        public GenericUserInfo userInfo;
        public string tempPath;
        public Credentials UserAdmin;
        public string IMAPServerName;
        public int PortNumber;
        public bool IsImapCommands;
        public string UserId;
        public string tokenPath;
        public string AdminId;
    }

    /// <summary>
    /// What a file writer (PST) needs: the file to write and the size at which it starts a new one.
    /// </summary>
    public class CreateWriterParams
    {
        public string p_strPath;
        public long SizeLimit;
    }
}
