namespace TORTEZA.SysMessagingItems
{
    public enum FolderType
    {
        FOLDER_GENERIC,
        FOLDER_TYPE_IPF_NOTE,
        FOLDER_TYPE_IPF_APPOINTMENT,
        FOLDER_TYPE_IPF_CONTACT,
        FOLDER_TYPE_IPF_CONTACT_GROUPS
    }

    public class FolderID
    {
        public string m_strFolderID;
    }

    /// <summary>
    /// A folder of the source mailbox; m_folderPath is its '\' separated path.
    /// </summary>
    public class Folder
    {
        public FolderID m_objFolderID;
        public string m_folderPath;
        public FolderType m_FolderType;
        public string m_strMailboxName;
        public string m_strFolderName;
        public uint FolderItemCount;
    }
}
