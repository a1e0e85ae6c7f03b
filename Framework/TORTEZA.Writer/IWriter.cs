using TORTEZA.SysMessagingItems;

namespace TORTEZA.Writer
{
    public delegate void ExportSuccess(ItemInfo p_objInfo);
    public delegate void ExportFailure(ItemInfo p_objInfo);
    public delegate void ExportDriveFull();
    public delegate void ExportFileNameChanged(ExportFileInfo p_objInfo);
    public delegate void UserAuthentication(bool p_bAuthenticated);

    /// <summary>
    /// What the wizard asks of a writer that a writer plug-in's factory returns.
    /// </summary>
    public interface IWriter
    {
        event ExportSuccess OnExportSuccess;
        event ExportFailure OnExportFailure;
        event ExportDriveFull OnExportDriveFull;
        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        void Release();
    }

    public enum ItemType
    {
        EMAIL,
        APPOINTMENT,
        CONTACT
    }

    /// <summary>
    /// Tells the wizard which item a writer stored or failed to store.
    /// </summary>
    public class ItemInfo
    {
        public ItemType Type;
        public string FolderPath;
        public string Subject;
        public string ExportedEntryID;
        public string EmlPath;
        public string SavedFilePath;
        public string ErrorMsg;
    }

    /// <summary>
    /// The file a file-based writer changed to; the writers here write no files.
    /// </summary>
    public class ExportFileInfo
    {
    }
}
