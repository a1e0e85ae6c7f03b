using System;
using System.Reflection;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// The kind of an item, after the Outlook message class it came from.
    /// </summary>
    public enum IPMClassType
    {
        IPM_CLASS_MAIL,
        IPM_CLASS_APPOINTMENT,
        IPM_CLASS_CONTACT,
        IPM_CLASS_DISTLIST,
        IPM_CLASS_DOCUMENT,
        IPM_CLASS_JOURNALENTRY,
        IPM_CLASS_NOTE,
        IPM_CLASS_TASK
    }

    /// <summary>
    /// The base of every item a reader finds and a writer stores.
    /// </summary>
    public class GenericMessageItem
    {
        public IPMClassType m_objIPMClassType;
        public string Subject;
        public string FolderPath;
        public long Size;

        /// <summary>
        /// Copies every field of the given mail into this item, which must itself be a Mail.
        /// </summary>
        public void Clone(Mail p_objMail)
        {
            foreach (FieldInfo l_objField in typeof(Mail).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                l_objField.SetValue(this, l_objField.GetValue(p_objMail));
            }
        }
    }

    /// <summary>
    /// The id of an item within its source folder.
    /// </summary>
    public class ItemID
    {
        public FolderID m_objFolderID;
    }

    public class MailID : ItemID
    {
        public string m_strMailID;
    }

    /// <summary>
    /// A mail item. When m_strEMLFilePath names an existing file that file is the message; otherwise the
    /// message is built from the fields below. To, CC and BCC are ';' separated.
    /// </summary>
    public class Mail : GenericMessageItem
    {
        public MailID m_objMailID = new MailID();
        public string m_strEMLFilePath;
        public string m_strFolderPath;
        public string Parent;
        public bool UnRead;
        public string SenderName;
        public string SenderEmailAddress;
        public string To;
        public string CC;
        public string BCC;
        public string Body;
        public string HTMLBody;
        public DateTime SentOn;

        public Mail()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_MAIL;
        }
    }
}
