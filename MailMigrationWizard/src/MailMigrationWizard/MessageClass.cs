namespace MailMigrationWizard
{
    /// <summary>
    /// The product's names and the names of its reader and writer registries.
    /// </summary>
    static class MessageClass
    {
        public static string CompanyName = "PrinoVex ";
        public static string strProdName = "Outlook to G Suite Migration";
        public static string strAppName = "Outlook to G Suite Migration";
        public static string strAppTitle = "Outlook to G Suite Migration";
        public static string strAppVersion = "1.0";
        public static string WriterXmlFilePath = "Writers.xml";
        public static string ReaderXmlFilePath = "Readers.xml";
        public static string WriterXMLTagName = "Writer";
        public static string ReaderXMLTagName = "Reader";
    }

    /// <summary>
    /// The names under which the writer registry lists its writers.
    /// </summary>
    static class WriterNames
    {
        public static string PSTWriter = "PSTWriter";
        public static string MBOXWriter = "MBOXWriter";
        public static string EXCHANGEWriter = "EXCHANGEWriter";
        public static string Office365Writer = "Office365Writer";
        public static string IMAPWriter = "IMAPWriter";
        public static string GoogleApps = "GoogleApps";
    }

    static class ReaderNames
    {
        public static string PSTReader = "Microsoft Outlook";
    }

    /// <summary>
    /// The attributes of a reader or writer entry in the registries.
    /// </summary>
    static class RdrWriXMlAttributes
    {
        public static string Name = "Name";
        public static string Dll = "Dll";
        public static string ClassName = "ClassName";
        public static string Version = "Version";
    }
}
