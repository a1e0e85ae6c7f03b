/*
 * Declares enums for the Exchange import/export mode, Exchange server version, export format and
 * scan source type; PropertiesMaintainer keeps the chosen mode and scan filter in static fields.
 */
namespace MailMigrationWizard
{
    public enum ExchangeImportExport
    {
        Exchange_Import,
        Exchnage_Export,
        Exchange_Import_Export_Both,
        GSuite,
        Non_Of_These
    };
    public enum ExchangeVer
    {
        Exchange_Server_2013,
        Exchange_Server_2010,
        Exchange_Server_2007,
        Exchange_Server_2003
    }

    public enum ExportAS
    {
        PST,
        EXCHANGE, 
        OFFICE365,
        MBOX,
        /// <summary>
        /// This GSuite is a separate value from ExchangeImportExport.GSuite, since the two enums
        /// are separate types.
        /// </summary>
        GSuite
    };
    public enum ScanTypeFilter
    {
        EDB,
        PST,
        OST,
        LiveExchange,
        EML,
        MBOX,
        MSG,
        DMG,
        DXL,
        CDR,
        NSF
    }
}
