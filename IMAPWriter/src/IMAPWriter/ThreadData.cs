/*
 * Pairs a file path with a generic message item.
 */
using TORTEZA.SysMessagingItems;

namespace IMAPWriter
{
    class ThreadData
    {
        #region Variables
            internal string Path;
            internal GenericMessageItem objGenericMsgItem;
        #endregion
    }
}
