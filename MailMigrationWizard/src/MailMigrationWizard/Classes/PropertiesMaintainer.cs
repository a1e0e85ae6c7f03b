using System.Linq;
using MailMigrationWizard.Classes;
using MailMigrationWizard;

namespace MailMigrationWizard.Classes
{
    /// <summary>
    /// Static settings shared across the wizard's forms; every field keeps its default (false or
    /// the first enum value) until some form assigns it.
    /// </summary>
    static class PropertiesMaintainer
    {
        /// <summary>
        /// the filescan filter type selection from start form
        /// </summary>
        internal static ScanTypeFilter m_AddFileScanFilter;
        /// <summary>
        /// Chosen Exchange direction; until assigned it reads as Exchange_Import, not Non_Of_These.
        /// </summary>
        internal static ExchangeImportExport m_ExchangeImportExportType;           
        /// <summary>
        /// to num=icate whether the exchange option must be displayed or note
        /// </summary>
       internal static bool ExchangeServerConnectionVisibility;
        /// <summary>
        /// boolean variable to check the machine access to file system of exchange server.
        /// </summary>
        internal static bool m_AccessToFileSystem;
        /// <summary>
        /// to check whether framewoek version 3.5 is available or not
        /// </summary>
        internal static bool m_FrameWork35;
        /// <summary>
        /// to check whether lotus notes application is available or not
        /// </summary>
        internal static bool m_LotusNotes;
        /// <summary>
        /// to check whether lotus notes libraries present or not
        /// </summary>
        internal static bool m_NLSXBE;
        /// <summary>
        /// to check whether novell library present or not
        /// </summary>
        internal static bool m_Novell;
        /// <summary>
        /// to check whether mirosoft office is installed or not
        /// </summary>
        internal static bool m_Office;
        /// <summary>
        /// to check whether the existing microsoft office version needs to be upgraded or not
        /// </summary>
        internal static bool m_OfficeUpgrade;
        /// <summary>
        /// to identify whether outlook is available or not
        /// </summary>
        internal static bool m_Outlook;
        /// <summary>
        /// Whether the hosted suite is available as a target.
        /// </summary>
        internal static bool m_GoogleApps;
        /// <summary>
        /// to check whther outlook is configured or not
        /// </summary>
        internal static bool m_OutlookConfigured;
        /// <summary>
        /// to check whether redemption dll is already installed or note
        /// </summary>
        internal static bool m_Redemption;

        /// <summary>
        /// Whether the Dsoframer component is found on the machine.
        /// </summary>
        internal static bool m_Dsoframer;
        internal static bool m_AdobeReader;//to check if adobererader 10 or above is installed in the machine
    }
}
