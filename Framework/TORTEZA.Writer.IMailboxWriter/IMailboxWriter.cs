namespace TORTEZA.Writer.IMailboxWriter
{
    /// <summary>
    /// A writer to a mailbox on a server, as a writer factory returns it; the wizard uses it as an IWriter.
    /// </summary>
    public interface IMailboxWriter
    {
    }
}
