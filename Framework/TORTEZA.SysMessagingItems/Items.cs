using System;
using System.Collections;
using System.Collections.Generic;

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
    /// A contact, with the fields of an Outlook contact; VCardPath names the vCard file a reader wrote for it.
    /// Email addresses and phone fields may hold ';' separated values.
    /// </summary>
    public class ContactItem : GenericMessageItem
    {
        public ContactID Contact_ID = new ContactID();
        public string FoldePath;
        public string VCardPath;
        public string Title, Suffix, FirstName, NickName, LastName, FullName, Companies, CompanyName, Department, JobTitle, OfficeLocation, Profession, BusinessTelephoneNumber, Business2TelephoneNumber, AssistantTelephoneNumber, CallbackTelephoneNumber, CarTelephoneNumber, CompanyMainTelephoneNumber, HomeTelephoneNumber, Home2TelephoneNumber, MobileTelephoneNumber, OtherTelephoneNumber, PagerNumber, PrimaryTelephoneNumber, RadioTelephoneNumber, TelexNumber, TTYTDDTelephoneNumber, ISDNNumber, BusinessFaxNumber, HomeFaxNumber, OtherFaxNumber, HomeAddress, HomeAddressCity, HomeAddressCountry, HomeAddressCountryCode, HomeAddressPostalCode, HomeAddressPostOfficeBox, HomeAddressState, HomeAddressStreet, BusinessAddress, BusinessAddressCity, BusinessAddressCountry, WorkAddressCountryCode, BusinessAddressPostalCode, BusinessAddressPostOfficeBox, BusinessAddressState, BusinessAddressStreet, OtherAddress, OtherAddressCity, OtherAddressCountry, OtherAddressCountryCode, OtherAddressPostalCode, OtherAddressPostOfficeBox, OtherAddressState, OtherAddressStreet, Email1Address, Email2Address, Email3Address, ContactAccount, IMAddress, InternetFreeBusyAddress, ManagerName, AssistantName, WebPage, FTPSite, BusinessHomePage, ComputerNetworkName, CustomerID, GovernmentIDNumber, Hobby, HTMLBody, Body, Language, Location, OrganizationalIDNumber, PersonalHomePage, ReferredBy, Spouse, Categories;
        public DateTime Birthday;
        /// <summary>0 for male, otherwise female.</summary>
        public int Gender;
        /// <summary>The contact's own properties: name → value.</summary>
        public Hashtable m_objCustomPropertiesHash = new Hashtable();
        public List<Attachment> Attachments = new List<Attachment>();

        public ContactItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_CONTACT;
        }
    }

    public class DistListEntry
    {
        public string Name;
        /// <summary>One or two ';' separated addresses.</summary>
        public string EmailID;
    }

    public class DistListItem : GenericMessageItem
    {
        public DistListID DistList_ID = new DistListID();
        public string Title;
        public List<DistListEntry> Members = new List<DistListEntry>();

        public DistListItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_DISTLIST;
        }
    }

    public class DocumentItem : GenericMessageItem
    {
        public DocumentItem()
        {
            m_objIPMClassType = IPMClassType.IPM_CLASS_DOCUMENT;
        }
    }

    /// <summary>
    /// A file attached to an item: its bytes, its name and where a reader saved it. A contact's photo is
    /// marked AttachmentContactPhoto; an attached mail is in EmbeddedMessage.
    /// </summary>
    public class Attachment
    {
        public string DisplayName;
        public string Extension;
        public string PathName;
        public byte[] AsArray;
        public bool AttachmentContactPhoto;
        public object EmbeddedMessage;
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
