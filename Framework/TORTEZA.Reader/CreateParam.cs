namespace TORTEZA.Reader
{
    /// <summary>
    /// What a reader is created with: the source file and where it may put what it extracts.
    /// </summary>
    public class CreateParam
    {
        public string m_strSourcePath;
        public string m_strDestinationPath;
        public bool m_IsDemoVersion;
    }

    /// <summary>
    /// A reader's parameters for a Lotus Notes source, local or on a Domino server.
    /// </summary>
    public class NSFCreateParam : CreateParam
    {
        public bool IsDominoMailbox;
        public string DominoServerName;
        public string DominoClientPassword;

        public NSFCreateParam()
        {
        }

        public NSFCreateParam(bool p_bIsDominoMailbox, string p_strServerName, string p_strClientPassword)
        {
            IsDominoMailbox = p_bIsDominoMailbox;
            DominoServerName = p_strServerName;
            DominoClientPassword = p_strClientPassword;
        }
    }
}
