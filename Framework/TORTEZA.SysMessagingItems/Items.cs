using System;

namespace TORTEZA.SysMessagingItems
{
    public class CalendarID : ItemID
    {
        public string strCalendarID;
    }

    public class ContactID : ItemID
    {
        public string strContactID;
    }

    public class DistListID : ItemID
    {
        public string strDistributionListID;
    }

    /// <summary>
    /// A contact; VCardPath names the vCard file a reader wrote for it.
    /// </summary>
    public class ContactItem : GenericMessageItem
    {
        public ContactID Contact_ID = new ContactID();
        public string FoldePath;
        public string VCardPath;
        public string FullName;
        public string Email1Address;
        public string MobileTelephoneNumber;
        public string JobTitle;
        public string BusinessAddress;
        public string HomeTelephoneNumber;
        public string Location;
        public string Categories;
        public string CompanyName;
        public string BusinessFaxNumber;
        public string BusinessTelephoneNumber;
        public DateTime Birthday;

        public ContactItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_CONTACT;
        }
    }

    public class DistListItem : GenericMessageItem
    {
        public DistListID DistList_ID = new DistListID();
        public string Title;

        public DistListItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_DISTLIST;
        }
    }

    public class TaskItem : GenericMessageItem
    {
        public ItemID Task_ID = new ItemID();

        public TaskItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_TASK;
        }
    }

    public class JournalItem : GenericMessageItem
    {
        public ItemID Journal_ID = new ItemID();

        public JournalItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_JOURNALENTRY;
        }
    }

    public class NoteItem : GenericMessageItem
    {
        public ItemID Note_ID = new ItemID();

        public NoteItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_NOTE;
        }
    }

    public class Mailbox
    {
        public string m_strMailboxName;
    }

    /// <summary>
    /// Sent by a reader when it has reported every item of a folder.
    /// </summary>
    public class ClsFolderCompletion
    {
        public object m_objFolderID;
        public uint m_uiFolderItemsCnt;
    }
}
