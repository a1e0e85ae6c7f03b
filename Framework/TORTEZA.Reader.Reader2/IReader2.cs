/*
 * Defines the callback contract of a source-file reader: one delegate per kind of thing found, an
 * interface exposing an event for each, and three calls. Results arrive through the events rather
 * than through return values. A caller must therefore subscribe before calling Scan or
 * GetFolderItems, or it misses what is raised.
 */
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.Reader.Reader2
{
    /// <summary>
    /// Mailbox, folder and mail arrive as object; the other item kinds are typed.
    /// </summary>
    public delegate void MailboxFound(object p_objMailbox);
    public delegate void FolderFound(object p_objFolder);
    public delegate void MailFound(object p_objMail);
    public delegate void TaskFound(TaskItem p_objTask);
    public delegate void JournalFound(JournalItem p_objJournal);
    public delegate void DistributionListFound(DistListItem p_objDistList);
    public delegate void ContactFound(ContactItem p_objContact);
    public delegate void CalendarFound(AppointmentItem p_objAppointment);
    public delegate void NoteFound(NoteItem p_objNote);
    public delegate void FolderItemsCompletion(ClsFolderCompletion p_objCompletion);

    /// <summary>
    /// A reader of a source file: Scan reports its mailboxes and folders, GetFolderItems the items of one
    /// folder, each through its event.
    /// </summary>
    public interface IReader2
    {
        event MailboxFound eGetMailbox;
        event FolderFound eGetFolder;
        event MailFound eGetMail;
        event TaskFound eventTaskFound;
        event JournalFound eventJournalFound;
        event DistributionListFound eventDistListFound;
        event ContactFound eventContactFound;
        event CalendarFound eventCalendarFound;
        event NoteFound eventNoteFound;
        event FolderItemsCompletion eFolderItemsCompletion;
        bool Scan(ScanParams p_objScanParams);
        uint GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderID);
        void StopProcess();
    }
}
