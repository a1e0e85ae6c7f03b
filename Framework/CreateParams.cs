using TORTEZA.SysMessagingItems;

/// <summary>
/// The item a writer is asked to store. It lives in the global namespace: the wizard's controls also see
/// System.Windows.Forms.CreateParams, and only a global type keeps both names apart.
/// </summary>
public class CreateParams
{
    public GenericMessageItem objGenericMsgItem;
}
