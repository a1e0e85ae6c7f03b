using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;

namespace RenviRa
{
    /// <summary>
    /// The G Suite writer that GappsFactory returns: it signs in and writes folders and items through its
    /// GmailEngine, which reports each item through this writer's events.
    /// </summary>
    class SysGappsWriter : IMailboxWriter, IWriter
    {
        private GmailEngine m_objGmailEngine = null;

        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportDriveFull OnExportDriveFull;

        public SysGappsWriter(CreateMailboxWriterParams p_objCreateParam)
        {
            m_objGmailEngine = new GmailEngine(p_objCreateParam.tempPath);
            m_objGmailEngine.m_objWriter = this;
        }

        public bool UserAuthentication(CreateMailboxWriterParams p_objCreateParam)
        {
            return m_objGmailEngine.validateUser(p_objCreateParam);
        }

        public bool AddFolder(Folder p_objFolder)
        {
            return m_objGmailEngine.AddFolder(p_objFolder);
        }

        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            return m_objGmailEngine.addItem(p_objFolder, p_objParams);
        }

        /// <summary>
        /// The Google services keep no connection open, so there is nothing to close.
        /// </summary>
        public void Release()
        {
        }

        public void RaiseOnExportSuccess(ItemInfo p_objInfo)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_objInfo);
        }

        public void RaiseOnExportFailure(ItemInfo p_objInfo)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_objInfo);
        }
    }
}
